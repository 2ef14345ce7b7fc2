/*
 * A Button-based picker: when released with a non-empty AdapterStr, it covers the root frame
 * layout with a full-size, nearly opaque scroll overlay. The overlay lists each string as a button
 * and slides up from below. Picking a button removes the overlay, reports the index through
 * SelectedItemChanged and shows that string as the text. Tapping the empty area above the list
 * only removes the overlay. CurrentRow sets the text straight from AdapterStr, and Refresh resets
 * it to the first entry.
 */
using System;
using Shared.Droid;
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Views;
using Android.Runtime;
using Android.Graphics;

namespace Shared
{
    /// <summary>
    /// 滚轮选择
    /// </summary>
    public class Spinner : Button
    {
        /// <summary>
        /// Backing value for CurrentRow, written only by its setter after a range check.
        /// </summary>
        int currentRow;
        public System.Action<View, int> SelectedItemChanged;
        public Spinner()
        {
            TextColor = 0xFF007AFF;
            Radius = 10;
            BorderWidth = (uint)DensityUtil.Dip2Px(1);
            MouseUpEventHandler += delegate
            {
                // A null or empty adapter has nothing to list, so no overlay is created.
                if (AdapterStr == null || AdapterStr.Length == 0) return;
                Android.Widget.ScrollView tempScrolView = new Android.Widget.ScrollView(Application.Activity);
                tempScrolView.VerticalScrollBarEnabled = false;
                // The overlay is sized to the whole current screen area and brought to the front,
                // so it sits over the other children of the root layout until it is removed.
                Application.RootFrameLayout.AddView(tempScrolView, new Android.Views.ViewGroup.LayoutParams(Application.CurrentWidth, Application.CurrentHeight));
                tempScrolView.BringToFront();
                tempScrolView.Alpha = 0.94f;

                Android.Widget.LinearLayout tempLayout = new Android.Widget.LinearLayout(Application.Activity);
                tempLayout.Orientation = Android.Widget.Orientation.Vertical;
                tempScrolView.AddView(tempLayout, new Android.Views.ViewGroup.LayoutParams(tempScrolView.LayoutParameters.Width, Android.Views.ViewGroup.LayoutParams.WrapContent));

                int bottomHeght = 40;
                // Each row is budgeted as Dip2Px(41), a 40-unit button plus a 1-unit divider; for
                // example, 5 entries give 5 × Dip2Px(41).
                int totalBottonHeight = AdapterStr.Length * DensityUtil.Dip2Px(bottomHeght + 1);

                // When the rows are shorter than the overlay, a filler view takes the remaining
                // height above them, so the list sits at the bottom. When they are taller, no
                // filler is added and the list scrolls.
                if (totalBottonHeight < tempScrolView.LayoutParameters.Height)
                {
                    Android.Widget.TextView noButtonArea = new Android.Widget.TextView(Application.Activity);
                    noButtonArea.Touch += (object sender, Android.Views.View.TouchEventArgs e) =>
                    {
                        // Dismisses on release of a touch in the filler, not on the press.
                        if (e.Event.Action == MotionEventActions.Up)
                            ((Android.Views.ViewGroup)tempScrolView.Parent).RemoveView(tempScrolView);
                    };
                    tempLayout.AddView(noButtonArea, new Android.Views.ViewGroup.LayoutParams(tempScrolView.LayoutParameters.Width, tempScrolView.LayoutParameters.Height - totalBottonHeight));
                }

                Android.Widget.LinearLayout tempBottomLayout = new Android.Widget.LinearLayout(Application.Activity);
                tempBottomLayout.Orientation = Android.Widget.Orientation.Vertical;
                tempLayout.AddView(tempBottomLayout, new Android.Views.ViewGroup.LayoutParams(tempLayout.LayoutParameters.Width, Android.Views.ViewGroup.LayoutParams.WrapContent));

                for (int i = 0; i < AdapterStr.Length; i++)
                {
                    Android.Widget.Button button = new Android.Widget.Button(Application.Activity);
                    button.Text = AdapterStr[i];
                    button.SetTextColor(new Android.Graphics.Color(109, 109, 114));
                    button.SetBackgroundColor(Android.Graphics.Color.White);
                    // The row index is stored in Tag and cast back in the click handler, which is
                    // how each handler knows its row.
                    button.Tag = i;
                    button.Click += delegate
                    {
                        ((Android.Views.ViewGroup)tempScrolView.Parent).RemoveView(tempScrolView);
                        // The handler, when attached, hears of the pick before the text changes.
                        if (SelectedItemChanged != null)
                        {
                            SelectedItemChanged(this, (int)button.Tag);
                        }
                        Text = AdapterStr[(int)button.Tag];
                    };
                    tempBottomLayout.AddView(button, new Android.Views.ViewGroup.LayoutParams(tempBottomLayout.LayoutParameters.Width, DensityUtil.Dip2Px(bottomHeght)));
                    // Dividers go only between rows, so n entries get n-1 separators.
                    if (i != AdapterStr.Length - 1)
                    {
                        Android.Widget.TextView view = new Android.Widget.TextView(Application.Activity);
                        view.SetBackgroundColor(new Android.Graphics.Color(221, 221, 221));
                        tempBottomLayout.AddView(view, new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, DensityUtil.Dip2Px(1)));
                    }
                }

                // Starts one parent height below and moves to its final place over 500 ms, so the
                // list slides up from the bottom.
                tempScrolView.Animation = new Android.Views.Animations.TranslateAnimation(
                    Android.Views.Animations.Dimension.RelativeToParent, 0.0f,
                    Android.Views.Animations.Dimension.RelativeToParent, 0.0f,
                    Android.Views.Animations.Dimension.RelativeToParent, 1.0f,
                    Android.Views.Animations.Dimension.RelativeToParent, 0.0f);
                tempScrolView.Animation.Duration = 500;
                tempScrolView.Animation.StartNow();
            };
        }

        public int CurrentRow
        {
            get
            {
                return currentRow;
            }
            set
            {
                // Out-of-range values, or any value set before AdapterStr exists, are ignored and
                // leave both currentRow and Text unchanged.
                if (AdapterStr == null || value < 0 || AdapterStr.Length <= value) return;
                currentRow = value;
                Text = AdapterStr[value];
            }
        }

        public string[] AdapterStr { get; set; }

        public override void Refresh()
        {
            base.Refresh();

            // Going through the setter shows the first entry as text, or does nothing if
            // AdapterStr is still null or empty.
            CurrentRow = 0;
        }
    }
}

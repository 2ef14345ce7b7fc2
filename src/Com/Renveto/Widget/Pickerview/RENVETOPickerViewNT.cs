using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Com.Renveto.Widget.Pickerview.Listener;

namespace Com.Renveto.Widget.Pickerview.Listener
{
    public interface IOnOptionsSelectChangeListener
    {
        void OnOptionsSelectChanged(int p0, int p1, int p2);
    }
}

namespace Com.Renveto.Widget.Pickerview.View
{
    /// <summary>
    /// A picker of up to three wheels side by side, each as wide as the others. A vertical drag on a
    /// wheel moves its selection by one item per 40 dp, up for the next item. In the linked form the
    /// second wheel holds the options of the first wheel's item, and changing the first wheel keeps
    /// the second on an index it has.
    /// </summary>
    public class RENVETOPickerViewNT : Android.Views.View
    {
        static string SPLIT_FLAG = ">-<";
        IList<string> linkedOptions;
        List<IList<string>> wheels = new List<IList<string>>();
        int[] selected = new int[3];
        IOnOptionsSelectChangeListener listener;
        int textColorCenter;
        int textColorIndex;
        float textContentSize;
        int pickerBackgroundColor;
        int wheel = -1;
        int startIndex;
        float downY;

        public RENVETOPickerViewNT(Context context) : base(context)
        {
        }

        public void SetOptionsSelectChangeListener(IOnOptionsSelectChangeListener listener) { this.listener = listener; }
        public void SetTextColorCenter(int color, int index) { textColorCenter = color; textColorIndex = index; }
        public void SetTextContentSize(float size) { textContentSize = size; }
        public void SetPickerBackgroundColor(int color) { pickerBackgroundColor = color; }

        /// <summary>
        /// The linked form: each second entry holds the options of the first entry at its index, each
        /// followed by the split flag.
        /// </summary>
        public void SetPickerString(IList<string> first, IList<string> second)
        {
            linkedOptions = second;
            wheels = new List<IList<string>> { first, null };
            selected = new int[3];
            linkSecondWheel();
        }

        public void SetNPicker(IList<string> first, IList<string> second, IList<string> third)
        {
            linkedOptions = null;
            wheels = new IList<string>[] { first, second, third }.Where(w => w != null).ToList();
            selected = new int[3];
        }

        public void SetCurrentItems(int option1, int option2, int option3)
        {
            select(0, option1);
            select(1, option2);
            select(2, option3);
        }

        void linkSecondWheel()
        {
            if (linkedOptions == null || wheels[0].Count == 0) return;
            wheels[1] = linkedOptions[selected[0]].Split(new[] { SPLIT_FLAG }, StringSplitOptions.RemoveEmptyEntries);
            selected[1] = Math.Max(0, Math.Min(selected[1], wheels[1].Count - 1));
        }

        /// <summary>
        /// Moves the wheel to the index, kept within its items; gives whether it moved.
        /// </summary>
        bool select(int index, int item)
        {
            if (index >= wheels.Count || wheels[index] == null || wheels[index].Count == 0) return false;
            item = Math.Max(0, Math.Min(item, wheels[index].Count - 1));
            if (selected[index] == item) return false;
            selected[index] = item;
            if (index == 0) linkSecondWheel();
            return true;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    wheel = wheels.Count == 0 || Width == 0 ? -1 : Math.Min(wheels.Count - 1, (int)(e.GetX() * wheels.Count / Width));
                    startIndex = wheel < 0 ? 0 : selected[wheel];
                    downY = e.GetY();
                    Parent?.RequestDisallowInterceptTouchEvent(true);
                    break;
                case MotionEventActions.Move:
                    float itemHeight = 40 * Resources.DisplayMetrics.Density;
                    if (wheel >= 0 && select(wheel, startIndex + (int)Math.Round((downY - e.GetY()) / itemHeight)))
                        listener?.OnOptionsSelectChanged(selected[0], selected[1], selected[2]);
                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    wheel = -1;
                    break;
            }
            return true;
        }
    }
}

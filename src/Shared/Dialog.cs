/*
 * Builds a centered popup on Application.MainPage from two views added in the constructor. One is
 * a hidden full-size translucent button that covers the page behind; the other is a hidden frame
 * tagged "Dialog" that holds the content. Size, position, look and children all pass straight
 * through to that frame. Show reveals both views and raises them, and Close removes them from the
 * page.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace Shared
{
    public class Dialog
    {
        Button tempButton;
        FrameLayout mainFrameLayout;

        public Dialog()
        {
            {
                // MainPage must already exist, so RootFrameLayout has to be assigned first. The
                // cover is a Button because its inner Android button claims every touch, which
                // stops taps from reaching views under the dialog.
                Application.MainPage.AddChidren(tempButton = new Button { Visible = false, Width = LayoutParams.MatchParent, Height = LayoutParams.MatchParent, BackgroundColor = 0x88323232 });
                Application.MainPage.AddChidren(mainFrameLayout = new FrameLayout() { Visible = false, Tag = "Dialog" });
            }
        }

        public uint BackgroundColor
        {
            get
            {
                return mainFrameLayout.BackgroundColor;
            }
            set
            {
                mainFrameLayout.BackgroundColor = value;
            }
        }

        public uint Radius
        {
            get
            {
                return mainFrameLayout.Radius;
            }
            set
            {
                mainFrameLayout.Radius = value;
            }
        }

        public uint BorderWidth
        {
            get
            {
                return mainFrameLayout.BorderWidth;
            }
            set
            {
                mainFrameLayout.BorderWidth = value;
            }
        }

        public void AddChidren(View view)
        {
            mainFrameLayout.AddChidren(view);
        }

        public string BackgroundImagePath
        {
            get
            {
                return mainFrameLayout.BackgroundImagePath;
            }
            set
            {
                mainFrameLayout.BackgroundImagePath = value;
            }
        }

        public int Width
        {
            get
            {
                return mainFrameLayout.Width;
            }
            set
            {
                mainFrameLayout.Width = value;
            }
        }

        public int Height
        {
            get
            {
                return mainFrameLayout.Height;
            }
            set
            {
                mainFrameLayout.Height = value;
            }
        }

        public int X
        {
            get
            {
                return mainFrameLayout.X;
            }
            set
            {
                mainFrameLayout.X = value;
            }
        }

        public int Y
        {
            get
            {
                return mainFrameLayout.Y;
            }
            set
            {
                mainFrameLayout.Y = value;
            }
        }

        public void Show()
        {
            tempButton.Visible = true;
            mainFrameLayout.Visible = true;
            mainFrameLayout.Gravity = Gravity.Center;
            // The cover is raised before the frame so that the frame ends up above it.
            tempButton.BringToFront();
            mainFrameLayout.BringToFront();
        }

        public void Close()
        {
            // Both views are removed rather than hidden, and Show does not add them back.
            tempButton.RemoveFromParent();
            mainFrameLayout.RemoveFromParent();
        }
    }
}

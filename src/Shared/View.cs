/*
 * Each View wraps one Android view (AndroidView) and keeps its own copies of size, position,
 * gravity, animation and corner radius. Most setters store the value and touch the native view
 * only when the view sits beneath a RootView, and Refresh replays the stored values through those
 * setters. The native wrapper layouts pass touches to TouchEvent, which turns them into down,
 * move, up, up-outside and long-press handlers. Background images are decoded, sampled down
 * towards the view size, and cached process-wide as soft references keyed by size and path. Small
 * Size, Padding and Tip types complete the file.
 */
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Shared.IO;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Shared
{
    public abstract class View
    {
        /// <summary>
        /// Requested sizes default to MatchParent. The getters prefer the native layout parameters
        /// and fall back to these fields only while the native view has none.
        /// </summary>
        private int height = LayoutParams.MatchParent;
        private int width = LayoutParams.MatchParent;
        private Gravity gravity = Gravity.Frame;
        /// <summary>
        /// x and y hold the last requested position. Frame, CenterVertical and CenterHorizontal
        /// gravity reuse them for any axis they do not centre.
        /// </summary>
        private int x;
        private int y;
        /// <summary>
        /// These flags track the current press. isUp is shared with the long-press timer thread,
        /// which is why it is checked and set under a lock.
        /// </summary>
        bool isUp;
        bool longClicked;
        /// <summary>
        /// Shared by every view. It maps a key made of the native layout size and the resolved path
        /// to a SoftReference to the decoded drawable, so images can be reclaimed under memory
        /// pressure and are then decoded again on the next request.
        /// </summary>
        static Java.Util.HashMap imageCache = new Java.Util.HashMap();

        /// <summary>
        /// Releases the native views when the shared view is collected. A ViewGroup whose
        /// realViewGroup is a different object from AndroidView disposes both; when they are the
        /// same object it is disposed only once.
        /// </summary>
        ~View()
        {
            RENVETOUtils.WriteLine("=====" + this.GetType().ToString() + " " + Name);
            if (this is ViewGroup)
            {
                ViewGroup viewGroup = this as ViewGroup;
                if (viewGroup.realViewGroup != this.AndroidView)
                {
                    viewGroup.realViewGroup?.Dispose();
                }
            }
            AndroidView?.Dispose();
        }

        /// <summary>
        /// True only when some ancestor's type is exactly RootView; subclasses of RootView do not
        /// count, and a view with no parent gives false. The setters use this to defer native
        /// changes until the view is in a rooted tree.
        /// </summary>
        protected bool IsCanRefresh
        {
            get
            {
                View view = Parent;
                while (view != null)
                {
                    if (view.GetType() == typeof(RootView))
                    {
                        return true;
                    }
                    view = view.Parent;
                }
                return false;
            }
        }

        /// <summary>
        /// Empty hooks that subclasses override; the base View has no events to clear or set up.
        /// </summary>
        internal virtual void ClearAllViewEvent()
        {
        }

        internal virtual void InitAllViewEvent()
        {
        }

        /// <summary>
        /// The native view that nearly every member below reads and writes without a null check, so
        /// it must be assigned before any property is used.
        /// </summary>
        public Android.Views.View AndroidView { get; set; }

        public virtual bool Enable
        {
            get
            {
                return AndroidView.Enabled;
            }
            set
            {
                AndroidView.Enabled = value;
            }
        }

        public virtual int Height
        {
            // Once layout parameters exist this returns their height, which can be a LayoutParams
            // constant such as MatchParent (-1) rather than pixels.
            get
            {
                if (AndroidView.LayoutParameters != null)
                    return AndroidView.LayoutParameters.Height;
                else
                    return height;
            }
            set
            {
                height = value;
                // A detached view only keeps the value in height, and Refresh applies it later.
                if (IsCanRefresh)
                {
                    var lp = AndroidView.LayoutParameters;
                    // MatchParent is resolved to the parent's current height in pixels instead of
                    // being passed through; for example, a parent 600 high gives lp.Height 600.
                    // The size-change handler fires only when the native height actually changes.
                    if (value == LayoutParams.MatchParent)
                    {
                        if (lp.Height != Parent.Height)
                        {
                            lp.Height = Parent.Height;
                            // The edited parameters are assigned back so that Android applies them
                            // and lays the view out again.
                            AndroidView.LayoutParameters = lp;
                            SizeChangeEventHandler?.Invoke(this, new Size(lp.Width, lp.Height));
                        }
                    }
                    else if (lp.Height != value)
                    {
                        lp.Height = value;
                        AndroidView.LayoutParameters = lp;
                        SizeChangeEventHandler?.Invoke(this, new Size(lp.Width, lp.Height));
                    }
                }

            }
        }

        public virtual int Width
        {
            get
            {
                if (AndroidView.LayoutParameters != null)
                    return AndroidView.LayoutParameters.Width;
                else
                    return width;
            }
            // Mirrors the Height setter on the horizontal axis, resolving MatchParent to
            // Parent.Width.
            set
            {
                width = value;
                if (IsCanRefresh)
                {
                    var lp = AndroidView.LayoutParameters;
                    if (value == LayoutParams.MatchParent)
                    {
                        if (lp.Width != Parent.Width)
                        {
                            lp.Width = Parent.Width;
                            AndroidView.LayoutParameters = lp;
                            SizeChangeEventHandler?.Invoke(this, new Size(lp.Width, lp.Height));
                        }
                    }
                    else if (lp.Width != value)
                    {
                        lp.Width = value;
                        AndroidView.LayoutParameters = lp;
                        SizeChangeEventHandler?.Invoke(this, new Size(lp.Width, lp.Height));
                    }
                }


            }
        }

        /// <summary>
        /// Reapplies every stored value in this order: size first, because Gravity reads Width and
        /// Height to place the view, then animation and corner radius. Radius is replayed from
        /// tempRadius, because radius itself is only updated while attached; per-corner radii
        /// set by SetCornerWithSameRadius stay.
        /// </summary>
        public virtual void Refresh()
        {
            Width = width;
            Height = height;
            Gravity = gravity;
            Animate = animate;
            if (!IsSetAloneRadius)
                Radius = tempRadius;
        }

        public string Name { get; set; }

        public int X
        {
            // Reads the native view's current x, including any translation, rather than the stored
            // x; the Y getter does the same for y.
            get
            {
                return (int)AndroidView.GetX();
            }
            set
            {
                x = value;
                if (IsCanRefresh)
                {
                    // Inside HorizontalPages or HorizontalScrolViewLayout the value is only stored
                    // and is never applied to the native view.
                    if (Parent is HorizontalPages || Parent is HorizontalScrolViewLayout)
                        return;
                    AndroidView.SetX(value);
                }
            }
        }

        public int Y
        {
            get
            {
                return (int)AndroidView.GetY();
            }
            set
            {
                y = value;
                if (IsCanRefresh)
                {
                    // Only a parent whose type is exactly VerticalScrolViewLayout blocks the
                    // native move; unlike in X, subclasses are not matched because the type is
                    // compared exactly.
                    if (Parent.GetType() == typeof(VerticalScrolViewLayout))
                        return;
                    AndroidView.SetY(value);
                }
            }
        }

        public Gravity Gravity
        {
            get
            {
                return gravity;
            }
            // Places the view inside its parent from Parent.Width/Height and this view's
            // Width/Height, so those must already be in pixels. For example, Center for a 100x200
            // view in a 400x800 parent gives X = 150 and Y = 300; integer division truncates odd
            // gaps.
            set
            {
                gravity = value;
                if (IsCanRefresh)
                {
                    // Each case writes through X and Y, so the computed position also replaces the
                    // stored x and y, and a later Frame gravity keeps that position.
                    switch (value)
                    {
                        case Gravity.TopLeft:
                            {
                                X = 0;
                                Y = 0;
                            }
                            break;
                        case Gravity.TopCenter:
                            {
                                X = (Parent.Width - Width) / 2;
                                Y = 0;
                            }
                            break;
                        case Gravity.TopRight:
                            {
                                X = Parent.Width - Width;
                                Y = 0;
                            }
                            break;
                        case Gravity.CenterLeft:
                            {
                                X = 0;
                                Y = (Parent.Height - Height) / 2;
                            }
                            break;
                        case Gravity.Center:
                            {
                                X = (Parent.Width - Width) / 2;
                                Y = (Parent.Height - Height) / 2;
                            }
                            break;
                        case Gravity.CenterRight:
                            {
                                X = Parent.Width - Width;
                                Y = (Parent.Height - Height) / 2;
                            }
                            break;
                        case Gravity.BottomLeft:
                            {
                                X = 0;
                                Y = Parent.Height - Height;
                            }
                            break;
                        case Gravity.BottomCenter:
                            {
                                X = (Parent.Width - Width) / 2;
                                Y = Parent.Height - Height;
                            }
                            break;
                        case Gravity.BottomRight:
                            {
                                X = Parent.Width - Width;
                                Y = Parent.Height - Height;
                            }
                            break;
                        // CenterVertical and CenterHorizontal centre one axis and restore the
                        // other from the stored coordinate; Frame restores both.
                        case Gravity.CenterVertical:
                            {
                                X = x;
                                Y = (Parent.Height - Height) / 2;
                            }
                            break;
                        case Gravity.CenterHorizontal:
                            {
                                X = (Parent.Width - Width) / 2;
                                Y = y;
                            }
                            break;
                        case Gravity.Frame:
                            {
                                X = x;
                                Y = y;
                            }
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Uses the Height getter, so while the layout height is still a LayoutParams constant such
        /// as MatchParent the sum is not a pixel edge; Right behaves the same way with Width.
        /// </summary>
        public int Bottom
        {
            get
            {
                return Height + Y;
            }
        }

        public int Right
        {
            get
            {
                return Width + X;
            }
        }

        public virtual Size Size
        {
            get { return new Size(Width, Height); }
            // Width is applied before Height, each through its own setter, so an attached view may
            // raise the size-change handler twice, first with the new width and the old height.
            set
            {
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// null means the view is detached, which RemoveFromParent and IsCanRefresh both rely on.
        /// </summary>
        public ViewGroup Parent { get; internal set; }

        /// <summary>
        /// These are public delegate fields rather than events, so callers assign or combine them
        /// directly. They are raised on the thread that delivers the touch, except the long-press
        /// handler, which is posted to the main thread.
        /// </summary>
        public EventHandler<MouseEventArgs> MouseDownEventHandler;
        public EventHandler<MouseEventArgs> MouseMoveEventHandler;
        public EventHandler<MouseEventArgs> MouseUpEventHandler;
        public EventHandler<MouseEventArgs> MouseUpOutsideEventHandler;

        Thread thread = null;
        public EventHandler<MouseEventArgs> MouseLongEventHandler;
        /// <summary>
        /// Raised by the Width and Height setters with the native layout size, only on an attached
        /// view whose size changed.
        /// </summary>
        public EventHandler<Size> SizeChangeEventHandler;


        /// <summary>
        /// Called by the native wrapper layouts for each touch they receive. A disabled view
        /// ignores the event and returns false; otherwise the result is true for every action,
        /// including ones not handled below.
        /// </summary>
        internal virtual bool TouchEvent(MotionEvent e)
        {
            if (Enable == false)
                return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    {
                        // A new press resets both flags before the down handler runs, so a long
                        // press from the previous gesture does not suppress this gesture's up.
                        isUp = false;
                        longClicked = false;
                        MouseDownEventHandler?.Invoke(this, new MouseEventArgs
                        {
                            X = (int)e.GetX(),
                            Y = (int)e.GetY()
                        });
                        // The timer starts only if a long-press handler exists at Down; a handler
                        // assigned later in the same press has no effect on it.
                        if (MouseLongEventHandler != null)
                        {
                            try
                            {
                                // Only the timer of the latest press may raise the long press: a
                                // timer left over from an earlier press finds it was replaced.
                                // Any exception from Start is swallowed, and then no long press
                                // is raised for this touch.
                                int downX = (int)e.GetX(), downY = (int)e.GetY();
                                thread = new Thread(() =>
                                {
                                    // Long press triggers after 800 ms without an Up or Cancel.
                                    // The handler runs on the main thread with the coordinates
                                    // read at the Down, as the event itself is recycled by then.
                                    // The lock keeps an Up from slipping in between the check and
                                    // longClicked.
                                    Thread.Sleep(800);
                                    lock (this)
                                    if (!isUp && thread == Thread.CurrentThread)
                                    {
                                        longClicked = true;
                                        Application.RunOnMainThread(() => MouseLongEventHandler.Invoke(this, new MouseEventArgs
                                        {
                                            X = downX,
                                            Y = downY
                                        }));
                                    }
                                })
                                {
                                    // A background thread does not keep the process alive while it
                                    // sleeps.
                                    IsBackground = true
                                };
                                thread.Start();
                            }
                            catch { }
                        }
                    }
                    break;
                case MotionEventActions.Move:
                    {
                        // Coordinates are relative to the view and truncated to whole pixels, even
                        // though MouseEventArgs holds floats.
                        MouseMoveEventHandler?.Invoke(this, new MouseEventArgs
                        {
                            X = (int)e.GetX(),
                            Y = (int)e.GetY()
                        });
                    }
                    break;
                case MotionEventActions.Up:
                    {
                        // Pairs with the timer's lock. Either the timer has already set
                        // longClicked, and both up handlers are skipped, or isUp is set first and
                        // the timer does nothing.
                        lock (this) isUp = true;
                        if (!longClicked)
                        {
                            // Compares raw screen coordinates with the view's on-screen rectangle
                            // to choose between the up handler and the up-outside handler.
                            if (isTouchPointInView(AndroidView, e.RawX, e.RawY))
                            {
                                MouseUpEventHandler?.Invoke(this, new MouseEventArgs
                                {
                                    X = (int)e.GetX(),
                                    Y = (int)e.GetY()
                                });
                            }
                            else
                            {
                                MouseUpOutsideEventHandler?.Invoke(this, new MouseEventArgs
                                {
                                    X = (int)e.GetX(),
                                    Y = (int)e.GetY()
                                });
                            }
                        }
                    }
                    break;
                // Cancel only marks the press as ended, which drops a pending long press; no up
                // handler runs.
                case MotionEventActions.Cancel:
                    isUp = true;
                    break;
            }
            return true;
        }

        /// <summary>
        /// All four edges are inclusive; for example, a 100x50 view at screen (20, 300) accepts x
        /// from 20 to 120 and y from 300 to 350. A null view counts as outside.
        /// </summary>
        bool isTouchPointInView(Android.Views.View targetView, float xAxis, float yAxis)
        {
            if (targetView == null)
            {
                return false;
            }
            int[] location = new int[2];
            targetView.GetLocationOnScreen(location);
            int top = location[1];
            int bottom = top + targetView.Height;
            int left = location[0];
            int right = left + targetView.Width;
            if (yAxis >= top && yAxis <= bottom && xAxis >= left && xAxis <= right)
            {
                return true;
            }
            return false;
        }

        public virtual void BringToFront()
        {
            AndroidView.BringToFront();
        }

        /// <summary>
        /// Duration in seconds for the vertical slides only, so 0.6 gives 600 ms; the horizontal
        /// slides use a fixed 500 ms.
        /// </summary>
        public float AnimateSpeed = 0.6f;
        Animate animate;

        public Animate Animate
        {
            get
            {
                return animate;
            }
            // While attached, any running animation is cleared and the chosen one starts at once.
            // A value not matched below leaves the view with no animation.
            set
            {
                animate = value;
                if (IsCanRefresh)
                {
                    AndroidView.ClearAnimation();
                    switch (animate)
                    {
                        // Offsets are fractions of the view's own size. DownToUp starts one full
                        // height below its place and UpToDown starts one height above, and both
                        // slide to offset 0.
                        case Animate.DownToUp:
                            {
                                AndroidView.Animation = new TranslateAnimation(Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 1f, Dimension.RelativeToSelf, 0.0f)
                                {
                                    Duration = (long)(AnimateSpeed * 1000)
                                };
                                AndroidView.Animation.StartNow();
                            }
                            break;
                        case Animate.UpToDown:
                            {
                                AndroidView.Animation = new TranslateAnimation(Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, -1f, Dimension.RelativeToSelf, 0.0f)
                                {
                                    Duration = (long)(AnimateSpeed * 1000)
                                };
                                AndroidView.Animation.StartNow();
                            }
                            break;
                        // LeftToRight enters from one width to the left and RightToLeft from one
                        // width to the right.
                        case Animate.LeftToRight:
                            {
                                AndroidView.Animation = new TranslateAnimation(Dimension.RelativeToSelf, -1f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f)
                                {
                                    Duration = 500
                                };
                                AndroidView.Animation.StartNow();
                            }
                            break;
                        case Animate.RightToLeft:
                            {
                                AndroidView.Animation = new TranslateAnimation(Dimension.RelativeToSelf, 1f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f, Dimension.RelativeToSelf, 0.0f)
                                {
                                    Duration = 500
                                };
                                AndroidView.Animation.StartNow();
                            }
                            break;

                        case Animate.Rotation:
                            {
                                // The pivot is the view's centre in its own coordinates. It makes
                                // one turn every 16 seconds and repeats forever.
                                AndroidView.Animation = new RotateAnimation(0.0f, 359f, Width / 2f, Height / 2f)
                                {
                                    Duration = 16000,
                                    RepeatCount = Animation.Infinite,
                                };
                                AndroidView.Animation.StartNow();
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// For an exact ImageView the drawable becomes the image content instead of the background,
        /// and the view's native view must then be an AndroidImageView. A null drawable still
        /// replaces and so clears the current image or background. The method returns true only
        /// when a drawable was obtained, and any exception gives false.
        /// </summary>
        protected bool Background(string filePath)
        {
            try
            {
                var drawable = getDrawable(filePath);
                if (this.GetType() == typeof(ImageView))
                    (AndroidView as AndroidImageView).SetImageDrawable(drawable);
                else
                    AndroidView.Background = drawable;
                return drawable != null;
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Variant that sets the background of the given native view directly, with no ImageView
        /// case; view must not be null.
        /// </summary>
        protected bool Background(string filePath, Android.Views.View view)
        {
            view.Background = getDrawable(filePath);
            return view.Background != null;
        }

        protected Android.Graphics.Drawables.Drawable Bytes2Drawable(byte[] b)
        {
            var bitmap = Bytes2Bitmap(b);
            return bitmap2Drawable(bitmap);
        }

        protected Android.Graphics.Drawables.Drawable bitmap2Drawable(Android.Graphics.Bitmap bitmap)
        {
            return new Android.Graphics.Drawables.BitmapDrawable(bitmap);
        }

        /// <summary>
        /// An empty array gives null without decoding; b itself must not be null.
        /// </summary>
        protected Android.Graphics.Bitmap Bytes2Bitmap(byte[] b)
        {
            if (b.Length != 0)
            {
                return Android.Graphics.BitmapFactory.DecodeByteArray(b, 0, b.Length);
            }
            return null;
        }

        /// <summary>
        /// Resolves the path with FileUtils.GetImageFilePath and returns the cached drawable if it
        /// is still held. Otherwise it decodes the file scaled towards this view's Width and Height
        /// and caches the result. A null path returns null without touching the view, while an
        /// unresolvable path or a failed decode also clears AndroidView's background. Any exception
        /// gives null.
        /// </summary>
        protected Android.Graphics.Drawables.Drawable getDrawable(string filePath)
        {
            try
            {
                if (null == filePath) return null;
                var realFilePath = FileUtils.GetImageFilePath(filePath);

                if (string.IsNullOrEmpty(realFilePath))
                {
                    AndroidView.Background = null;
                    return null;
                }

                // The native layout size is part of the key, so the same file at different view
                // sizes is cached separately; for example, width 200 and height 100 give the
                // prefix 200-100-. Without layout parameters the key is just the path.
                string key = "";
                if (AndroidView.LayoutParameters != null)
                {
                    key = key + AndroidView.LayoutParameters.Width + "-" + AndroidView.LayoutParameters.Height + "-";
                }
                key += realFilePath;
                // If the soft reference has been cleared, execution falls through to a fresh
                // decode, which then replaces the stale entry.
                if (imageCache.ContainsKey(key) && imageCache.Get(key) != null)
                {
                    Java.Lang.Ref.SoftReference softReference = (Java.Lang.Ref.SoftReference)(imageCache.Get(key));
                    if (softReference.Get() != null)
                        return (Android.Graphics.Drawables.Drawable)softReference.Get();
                }
                var _realImg = AndroidDrawableUtiles.GetAndroidDrawableUtiles(realFilePath, Width, Height);
                if (_realImg == null)
                {
                    _realImg = AndroidDrawableUtiles.GetAndroidDrawableUtiles(realFilePath, Width, Height);
                }
                if (_realImg == null)
                {
                    AndroidView.Background = null;
                    return null;
                }

                try
                {
                    // Both branches leave one entry for the key, pointing to the newly decoded
                    // drawable.
                    if (imageCache.ContainsKey(key))
                    {
                        imageCache.Remove(key);
                        imageCache.Put(key, new Java.Lang.Ref.SoftReference(_realImg.Drawable));
                    }
                    else
                    {
                        imageCache.Put(key, new Java.Lang.Ref.SoftReference(_realImg.Drawable));
                    }
                    return _realImg.Drawable;
                }
                catch
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public virtual Padding Padding { get; set; }

        /// <summary>
        /// The dictionary is created on first use. Adding an existing key replaces its value
        /// instead of throwing, because the key is removed first.
        /// </summary>
        public void AddTag(string key, object value)
        {
            if (tag == null)
            {
                tag = new Dictionary<string, object>();
            }
            tag.Remove(key);
            tag.Add(key, value);
        }

        public void RemoveTag(string key)
        {
            if (tag == null)
                return;
            tag.Remove(key);
        }

        /// <summary>
        /// Returns null both for a missing key and when no tags exist, so a stored null cannot be
        /// told apart from an absent key.
        /// </summary>
        public object GetTagByKey(string key)
        {
            if (tag == null)
                return null;

            object value;
            tag.TryGetValue(key, out value);
            return value;
        }

        public void ClearTag()
        {
            tag?.Clear();
        }

        private Dictionary<string, object> tag;
        /// <summary>
        /// A single value separate from the keyed tags; ClearTag does not reset it.
        /// </summary>
        public object Tag;

        /// <summary>
        /// Only Visible reads as true, so Gone also reads as false. Setting false always uses
        /// Invisible, which keeps the view's space in the layout, never Gone.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (AndroidView.Visibility == ViewStates.Visible)
                    return true;
                return false;
            }
            set
            {
                if (value)
                {
                    AndroidView.Visibility = ViewStates.Visible;
                    return;
                }
                AndroidView.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Delegates to the parent's Remove; on a detached view it does nothing.
        /// </summary>
        public virtual void RemoveFromParent()
        {
            if (Parent == null)
                return;
            Parent.Remove(this);
        }

        /// <summary>
        /// No stored copy is kept, so alpha applies at once whether or not the view is attached.
        /// </summary>
        public float Alpha { get => AndroidView.Alpha; set => AndroidView.Alpha = value; }

        /// <summary>
        /// Stored as 0xAARRGGBB; the default 0 is fully transparent.
        /// </summary>
        private uint backgroundColor;
        public virtual uint BackgroundColor
        {
            get => backgroundColor;
            // Rebuilds the whole background from the fill colour, border and corner settings,
            // which is why the radius and border setters call it with the current colour. It
            // applies whether or not the view is attached. An exact ImageView only stores the
            // value. Any background that is not a GradientDrawable, such as an image set by
            // Background, is replaced and lost.
            set
            {
                backgroundColor = value;
                if (this.GetType() == typeof(ImageView))
                    return;

                if ((AndroidView.Background == null) || (AndroidView.Background.GetType() != typeof(Android.Graphics.Drawables.GradientDrawable)))
                {
                    AndroidView.Background = new Android.Graphics.Drawables.GradientDrawable();
                }
                Android.Graphics.Drawables.GradientDrawable background = (Android.Graphics.Drawables.GradientDrawable)AndroidView.Background;
                // Per-corner radii are used while IsSetAloneRadius is set; otherwise the single
                // Radius rounds all corners.
                if (IsSetAloneRadius)
                {
                    background.SetCornerRadii(GetCornerRadii());
                }
                else
                {
                    background.SetCornerRadius(Radius);
                }
                // The colours are read as 0xAARRGGBB, e.g. 0xFF323232 gives alpha 255 and grey
                // 0x32.
                byte r = (byte)((BorderColor / 256 / 256) % 256);
                byte g = (byte)((BorderColor / 256) % 256);
                byte b = (byte)(BorderColor % 256);
                byte a = (byte)(BorderColor / 256 / 256 / 256 % 256);
                // The stroke width is in pixels. With BorderWidth 0 no border shows, although the
                // border colour is still applied.
                background.SetStroke((int)BorderWidth, Android.Graphics.Color.Argb(a, r, g, b));
                r = (byte)((backgroundColor / 256 / 256) % 256);
                g = (byte)((backgroundColor / 256) % 256);
                b = (byte)(backgroundColor % 256);
                a = (byte)(backgroundColor / 256 / 256 / 256 % 256);
                background.SetColor(Android.Graphics.Color.Argb(a, r, g, b).ToArgb());
            }
        }
        /// <summary>
        /// Corner radii in pixels; each is 0 unless its bit was set in the last
        /// SetCornerWithSameRadius call.
        /// </summary>
        private float topLeftRadius = 0.0f;

        private float topRightRadius = 0.0f;

        private float bottomLeftRadius = 0.0f;
        private float bottomRightRadius = 0.0f;

        public float mAloneRadius = 0.0f;
        /// <summary>
        /// Corner bit mask; the default 15 (binary 1111) selects all four corners.
        /// </summary>
        public int mRadiusId = 15;

        public bool IsSetAloneRadius;
        /// <summary>
        /// GradientDrawable expects eight values, an x and a y radius for each corner in the order
        /// top-left, top-right, bottom-right, bottom-left. Here each corner gets the same radius on
        /// both axes.
        /// </summary>
        public float[] GetCornerRadii()
        {
            float[] mCornerRadii = new float[8];
            mCornerRadii[0] = topLeftRadius;
            mCornerRadii[1] = topLeftRadius;
            mCornerRadii[2] = topRightRadius;
            mCornerRadii[3] = topRightRadius;
            mCornerRadii[4] = bottomRightRadius;
            mCornerRadii[5] = bottomRightRadius;
            mCornerRadii[6] = bottomLeftRadius;
            mCornerRadii[7] = bottomLeftRadius;
            return mCornerRadii;
        }

        /// <summary>
        /// Bits of mSetID choose the corners: 1 top-left, 2 top-right, 4 bottom-left, 8
        /// bottom-right. Chosen corners get mRadius and the rest get 0, so 3 rounds only the top
        /// corners and 12 only the bottom ones. Unlike Radius, this applies at once, attached or
        /// not.
        /// </summary>
        public void SetCornerWithSameRadius(float mRadius, int mSetID)
        {
            try
            {
                mAloneRadius = mRadius;
                IsSetAloneRadius = true;
                mRadiusId = mSetID;
                topLeftRadius = ((mSetID & 1) == 1) ? mAloneRadius : 0;
                topRightRadius = (((mSetID >> 1) & 1) == 1) ? mAloneRadius : 0;
                bottomLeftRadius = (((mSetID >> 2) & 1) == 1) ? mAloneRadius : 0;
                bottomRightRadius = (((mSetID >> 3) & 1) == 1) ? mAloneRadius : 0;
                BackgroundColor = backgroundColor;
            }
            catch
            {

            }
        }

        internal uint radius;
        internal uint tempRadius;
        public virtual uint Radius
        {
            get => radius;
            // tempRadius always records the request, but radius changes only on an attached view
            // and only when the value differs. IsSetAloneRadius is cleared even when nothing is
            // applied, so the next background rebuild drops the per-corner radii.
            set
            {
                IsSetAloneRadius = false;
                tempRadius = value;
                if ((IsCanRefresh == false) || (Radius == value))
                    return;

                radius = value;
                BackgroundColor = backgroundColor;
            }
        }

        private uint borderWidth;
        public uint BorderWidth
        {
            get => borderWidth;
            // Applied by rebuilding the background even on a detached view. A view with no colour
            // set still gets a GradientDrawable background, replacing any image; BorderColor
            // behaves the same way.
            set
            {
                borderWidth = value;
                BackgroundColor = backgroundColor;
            }
        }

        /// <summary>
        /// Opaque light grey by default, in 0xAARRGGBB form.
        /// </summary>
        private uint borderColor = 0xFFCCCCCC;

        public uint BorderColor
        {
            get => borderColor;
            set
            {
                borderColor = value;
                BackgroundColor = backgroundColor;
            }
        }
        /// <summary>
        /// Rounds to the nearest pixel by adding 0.5 before truncating; for example, 5 dp at
        /// density 2.75 gives 13.75 + 0.5 = 14.25, so 14 pixels. Negative results truncate toward
        /// zero.
        /// </summary>
        protected int Dip2Px(float dpValue)
        {
            float scale = Application.Activity.Resources.DisplayMetrics.Density;
            return (int)(dpValue * scale + 0.5f);
        }

        public void SetRotation(float mRotation)
        {
            AndroidView.Rotation = mRotation;
        }

        /// <summary>
        /// The shadow comes from elevation, which exists from Lollipop on; earlier versions ignore
        /// the call. mOffsetY is in dp, so the default 5 becomes 5 times the screen density in
        /// pixels.
        /// </summary>
        public void SetViewShadow(bool bShow, float mOffsetY = 5)
        {
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                AndroidView.Elevation = bShow ? Dip2Px(mOffsetY) : 0;
            }
        }
    }

    public class Size
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    /// <summary>
    /// The constructor takes top, left, bottom, right, not Android's left, top, right, bottom
    /// order.
    /// </summary>
    public class Padding
    {
        public Padding(int top, int left, int bottom, int right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public int Top { get; set; }

        public int Left { get; set; }

        public int Bottom { get; set; }

        public int Right { get; set; }
    }

    /// <summary>
    /// Pairs a decoded drawable with two dimensions; getDrawable uses only the drawable.
    /// </summary>
    class AndroidDrawableUtiles
    {
        public Android.Graphics.Drawables.Drawable Drawable;
        public int Height;
        public int Width;
        public AndroidDrawableUtiles(Android.Graphics.Drawables.Drawable bitmapDrawable, int height, int width)
        {
            this.Drawable = bitmapDrawable;
            this.Height = height;
            this.Width = width;
        }

        /// <summary>
        /// Reads the same descriptor twice: first only the image bounds, then the pixels with a
        /// sampling factor. The factor comes from the shorter side: a 4000x3000 image for a
        /// 1000x500 view has width greater than height, so inSampleSize = round(3000 / 500) = 6. An
        /// image that fits keeps factor 1. Any failure returns null, and the stream is closed in
        /// every case once opened.
        /// </summary>
        static Android.Graphics.Bitmap readBitmapFromFileDescriptor(String filePath, int width, int height)
        {
            Java.IO.FileInputStream fs = null;
            try
            {
                fs = new Java.IO.FileInputStream(filePath);
                //只读取图片的宽高
                Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options();
                options.InJustDecodeBounds = true;
                Android.Graphics.BitmapFactory.DecodeFileDescriptor(fs.FD, null, options);
                float imageWidth = options.OutWidth;
                float imageHeight = options.OutHeight;
                int inSampleSize = 1;
                if (imageHeight > height || imageWidth > width)
                {
                    if (imageWidth > imageHeight)
                        inSampleSize = (int)Math.Round(imageHeight / height);
                    else
                        inSampleSize = (int)Math.Round(imageWidth / width);
                }
                //正式读取图片
                options.InJustDecodeBounds = false;
                options.InSampleSize = inSampleSize;
                return (Android.Graphics.Bitmap)new Java.Lang.Ref.SoftReference(Android.Graphics.BitmapFactory.DecodeFileDescriptor(fs.FD, null, options)).Get();
            }
            catch (Exception)
            {
            }
            finally
            {
                fs?.Close();
            }
            return null;
        }

        /// <summary>
        /// Returns null when the file cannot be decoded, which getDrawable treats as a missing
        /// image.
        /// </summary>
        public static AndroidDrawableUtiles GetAndroidDrawableUtiles(string filePath, int width, int height)
        {
            var _realImg = readBitmapFromFileDescriptor(filePath, width, height);
            if (_realImg == null)
            {
                return null;
            }
            return new AndroidDrawableUtiles((new Java.Lang.Ref.SoftReference(new Android.Graphics.Drawables.BitmapDrawable(_realImg))).Get() as Android.Graphics.Drawables.BitmapDrawable, _realImg.Width, _realImg.Height);
        }

        /// <summary>
        /// Takes the smaller of the two rounded ratios; for example, a 4000x3000 image for 1000x500
        /// gives min(4, 6) = 4.
        /// </summary>
        static int getFitInSampleSize(int reqWidth, int reqHeight, Android.Graphics.BitmapFactory.Options options)
        {
            int _inSampleSize = 1;
            if (options.OutWidth > reqWidth || options.OutHeight > reqHeight)
            {
                int widthRatio = (int)Math.Round(options.OutWidth * 1.0 / reqWidth);
                int heightRatio = (int)Math.Round(options.OutHeight * 1.0 / reqHeight);
                _inSampleSize = Math.Min(widthRatio, heightRatio);
            }
            return _inSampleSize;
        }
    }

    /// <summary>
    /// Coordinates are relative to the view that raised the event.
    /// </summary>
    public class MouseEventArgs : EventArgs
    {
        public float X;
        public float Y;

    }

    /// <summary>
    /// A view counts as live only when it is enabled, exactly Visible and not fully transparent;
    /// ancestors are not checked.
    /// </summary>
    public class AndroidView
    {
        public static bool IsLive(Android.Views.View view)
        {
            return view.Enabled && (view.Visibility == ViewStates.Visible) && (view.Alpha > 0);
        }
    }

    public class Tip
    {
        public Tip()
        {
            BackgroundColor = 0xFF323232;
            CloseTime = 2;
            MaxWidth = 100;
        }

        public int CloseTime { get; set; }

        public String Text { get; set; }

        public AMPopTipDirection Direction { get; set; }

        public int MaxWidth { get; set; }

        public uint BackgroundColor { get; set; }


        /// <summary>
        /// Static, so it sets the length of every Tip shown afterwards.
        /// </summary>
        public static bool IsTipLong = false;

        /// <summary>
        /// Shows Text as a toast centred on the screen, long when IsTipLong is set and short
        /// otherwise.
        /// </summary>
        public void Show(View view)
        {
            ToastLength length = Tip.IsTipLong ? ToastLength.Long : ToastLength.Short;
            Android.Widget.Toast toast = Android.Widget.Toast.MakeText(Application.Activity, Text, length);
            toast.SetGravity(GravityFlags.Center, 0, 0);
            toast.Show();
        }
    }
}

/*
 * Implements a horizontal pager: a FrameLayout whose children are pages one screen wide. A page is
 * dragged with the finger, then a Scroller animates to the nearest page or to the page it was
 * flung toward. DispatchTouchEvent runs first, then OnInterceptTouchEvent and OnTouchEvent, which
 * share the touch state, last motion point and velocity tracker. ComputeScroll advances each snap
 * animation and, when it ends, commits the target page; postViewSwitched then moves Position one
 * step and notifies the listener. A ViewFlow nested in another ViewFlow keeps its ancestors from
 * intercepting until it is flagged as scrolled to the bottom.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Shared;

public class ViewFlow: Android.Widget.FrameLayout
{
	/// <summary>
	/// Page index reported through Position and the listener; it moves one step per finished swipe
	/// or jumps via SetSelection, clamped to 0..ChildCount-1.
	/// </summary>
	private int position;

	private Scroller scroller;

	private VelocityTracker mVelocityTracker;
	private float lastMotionX;

	private float lastMotionY;
	private int mTouchSlop;

	private int mMaximumVelocity;

	private int mCurrentScreen;
	private ViewFlow.ViewSwitchListener mViewSwitchListener;

	public int Position
	{
		get
		{
			return position;
		}
	}

	private int mLastScrollDirection;

	/// <summary>
	/// Target page of the running snap, or invalidScreen when there is none; ComputeScroll commits
	/// it once the Scroller finishes.
	/// </summary>
	private int mNextScreen;

	/// <summary>
	/// Fling speed in pixels per second; a release faster than this switches one page instead of
	/// snapping to the nearest.
	/// </summary>
	private static int snapVelocity = 1000;
	private static int invalidScreen = -1;
	private static int touchStateRest = 0;
	private static int touchStateScrolling = 1;
	private int touchState = touchStateRest;

	public bool ScrollEnabled = true;

	private bool isScrolledToTop = true;
	private PageLayout pageLayout;
    private bool disallowInterceptTouchEvent;
    

    public ViewFlow(Context context, PageLayout view) : base(context)
    {
		pageLayout = view;
		init();
	}
	private bool isFirst;
	public bool IsDelay;

	/// <summary>
	/// Touch slop and maximum fling velocity come from ViewConfiguration, scaled for screen
	/// density.
	/// </summary>
	private void init()
	{
		this.scroller = new Scroller(this.Context);
        ViewConfiguration viewConfiguration = ViewConfiguration.Get(this.Context);
		this.mTouchSlop = viewConfiguration.ScaledTouchSlop;
		this.mMaximumVelocity = viewConfiguration.ScaledMaximumFlingVelocity;
	}

	ViewFlow childViewFlow
	{
		get
		{
			if (0 < ChildCount)
            {
				GetChildAt(ChildCount - 1);
            } 
			return null;
		}
	}

    public override void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
    {
        base.RequestDisallowInterceptTouchEvent(disallowIntercept);
		// Remembered so this view's own intercept and touch handlers also ignore events, not only
		// the ancestors the base call informs.
		disallowInterceptTouchEvent = disallowIntercept;
    }

    public override bool OnInterceptTouchEvent(MotionEvent ev)
    {
        // When a child has asked not to be intercepted, or IsDelay is set, the gesture passes to
        // the children untouched.
        if (disallowInterceptTouchEvent || IsDelay)
        {
            return false;
        }

        RENVETOUtils.WriteLine($"PageLayout->OnInterceptTouchEvent:{this.Height}   {ev.Action}");

		if (this.ChildCount == 0 || !ScrollEnabled)
		{
			return false;
		}

		if (this.mVelocityTracker == null)
		{
			this.mVelocityTracker = VelocityTracker.Obtain();
		}
		this.mVelocityTracker.AddMovement(ev);
		float x = ev.GetX();
		float y = ev.GetY();
		switch (ev.Action)
		{
			case MotionEventActions.Down:
				{
					// A touch during a running animation aborts it and starts a zero-length snap
					// to the nearest page; touchState is then set from whether the Scroller
					// reports finished.
					if (!this.scroller.IsFinished)
					{
						this.scroller.AbortAnimation();
						this.snapToDestination(false);
					}
					this.lastMotionX = x;
					this.lastMotionY = y;
					this.touchState = (this.scroller.IsFinished ? ViewFlow.touchStateRest : ViewFlow.touchStateScrolling);
					break;
				}
			case MotionEventActions.Move:
				{
					// Deltas are previous minus current, so a finger moving left gives a positive
					// deltaX and scrolls toward later pages.
					int deltaX = (int)(this.lastMotionX - x);
					int deltaY = (int)(this.lastMotionY - y);
					// A drag counts as horizontal only once it passes the touch slop and is wider
					// than it is tall; on the first such move after a Down, isFirst is still true,
					// so scrolling starts on the next one.
					if (Math.Abs(deltaX) > this.mTouchSlop && Math.Abs(deltaY) < Math.Abs(deltaX))
					{
						if (!isFirst)
						{
							this.touchState = ViewFlow.touchStateScrolling;
						}
                        isFirst = false;
                    }
					if (this.touchState == ViewFlow.touchStateScrolling)
					{
						this.lastMotionX = x;
						int scrollX = this.ScrollX;
						// Leftward scrolling is clamped at offset 0: with ScrollX 30 and deltaX
						// -50, Math.Max gives -30.
						if (deltaX < 0)
						{
							if (scrollX > 0)
							{
								this.ScrollBy(Math.Max(-scrollX, deltaX), 0);
							}
						}
						else if (deltaX > 0)
						{
							// Room left before the last page's right edge reaches this view's
							// right side. For example, lastChildRight 1500, ScrollX 900 and Width
							// 500, with no padding or fade, give 100, so a deltaX of 150 scrolls
							// only 100.
							int availableToScroll = this.lastChildRight - this.PaddingRight - this.HorizontalFadingEdgeLength - scrollX - this.Width;
							if (availableToScroll > 0)
							{
								this.ScrollBy(Math.Min(availableToScroll, deltaX), 0);
							}
						}
						// Returning true takes the gesture from the children once horizontal
						// scrolling is under way.
						return true;
					}
					break;
				}
			case MotionEventActions.Up:
				{
					if (this.touchState == ViewFlow.touchStateScrolling)
					{
						// Velocity is in pixels per second, capped at the maximum fling speed; a
						// positive value means the finger moved right, so the pager goes back a
						// page.
						this.mVelocityTracker.ComputeCurrentVelocity(1000, this.mMaximumVelocity);
						float xVelocity = this.mVelocityTracker.XVelocity;
						if (xVelocity > ViewFlow.snapVelocity && this.mCurrentScreen > 0)
						{
							this.snapToScreen(this.mCurrentScreen - 1, true);
                        }
						else if (xVelocity < -ViewFlow.snapVelocity && this.mCurrentScreen < this.ChildCount - 1)
						{
							this.snapToScreen(this.mCurrentScreen + 1, true);
						}
						else
						{
							this.snapToDestination(true);
						}
						if (this.mVelocityTracker != null)
						{
							this.mVelocityTracker.Recycle();
							this.mVelocityTracker = null;
						}
					}
					this.touchState = ViewFlow.touchStateRest;
					break;
				}
			case MotionEventActions.Cancel:
				{
					this.touchState = ViewFlow.touchStateRest;
					break;
				}
		}
		return false;
	}

    public override bool OnTouchEvent(MotionEvent e)
    {
        if (IsDelay || disallowInterceptTouchEvent)
        {
            return false;
        }


        RENVETOUtils.WriteLine($"PageLayout->OnTouchEvent:{this.Height}   {e.Action}");
        if (this.ChildCount == 0 || !ScrollEnabled)
		{
			return false;
		}

		if (this.mVelocityTracker == null)
		{
			this.mVelocityTracker = VelocityTracker.Obtain();
		}
		this.mVelocityTracker.AddMovement(e);
		float x = e.GetX();
		float y = e.GetY();
		switch (e.Action)
		{
			case MotionEventActions.Down:
				{
					if (!this.scroller.IsFinished)
					{
						this.scroller.AbortAnimation();
                        this.snapToDestination(false);
                    }
					this.lastMotionX = x;
					this.lastMotionY = y;
					this.touchState = (this.scroller.IsFinished ? ViewFlow.touchStateRest : ViewFlow.touchStateScrolling);
					break;
				}
			case MotionEventActions.Move:
				{
					int deltaX = (int)(this.lastMotionX - x);
					int deltaY = (int)(this.lastMotionY - y);
					if (Math.Abs(deltaX) > this.mTouchSlop && Math.Abs(deltaY) < Math.Abs(deltaX))
					{
						if (!isFirst)
						{
							this.touchState = ViewFlow.touchStateScrolling;
						}
                        isFirst = false;
                    }
					if (this.touchState == ViewFlow.touchStateScrolling)
					{
						this.lastMotionX = x;
						int scrollX = this.ScrollX;
						if (deltaX < 0)
						{
							if (scrollX > 0)
							{
								this.ScrollBy(Math.Max(-scrollX, deltaX), 0);
							}
						}
						else if (deltaX > 0)
						{
							int availableToScroll = this.lastChildRight - this.PaddingRight - this.HorizontalFadingEdgeLength - scrollX - this.screenWidth;
							if (availableToScroll > 0)
							{
								this.ScrollBy(Math.Min(availableToScroll, deltaX), 0);
							}
						}
						return true;
					}
					break;
				}
			case MotionEventActions.Up:
				{
					if (this.touchState == ViewFlow.touchStateScrolling)
					{
						this.mVelocityTracker.ComputeCurrentVelocity(1000, this.mMaximumVelocity);
						float xVelocity = this.mVelocityTracker.XVelocity;
						if (xVelocity > ViewFlow.snapVelocity && this.mCurrentScreen > 0)
						{
							this.snapToScreen(this.mCurrentScreen - 1, true);
						}
						else if (xVelocity < -ViewFlow.snapVelocity && this.mCurrentScreen < this.ChildCount - 1)
						{
							this.snapToScreen(this.mCurrentScreen + 1, true);
                        }
						else
						{
							this.snapToDestination(true);
						}
						if (this.mVelocityTracker != null)
						{
							this.mVelocityTracker.Recycle();
							this.mVelocityTracker = null;
						}
					}
					this.touchState = ViewFlow.touchStateRest;
					break;
				}
			case MotionEventActions.Cancel:
				{
					// Unlike the intercept path, a cancelled touch here also snaps back to the
					// nearest page with animation.
					snapToDestination(true);
					this.touchState = ViewFlow.touchStateRest;
					break;
				}
		}
		// Consumes every event that gets this far, so the rest of the gesture keeps arriving here.
		return true;
	}

	/// <summary>
	/// The last page's right edge where it stands: pages are placed by translation (X), so the
	/// laid-out Right alone would be the pager's own width.
	/// </summary>
	int lastChildRight
	{
		get
		{
			// Reached only after the ChildCount checks in the touch handlers; with no children,
			// GetChildAt returns null.
			Android.Views.View last = this.GetChildAt(this.ChildCount - 1);
			return (int)last.GetX() + last.Width;
		}
	}

	int screenWidth
	{
		get
		{
			return this.MeasuredWidth;
		}
	}

	private void snapToDestination(bool isDelay = true)
	{
		// Rounds the offset to the nearest page: ScrollX 700 with screenWidth 500 gives (700 +
		// 250) / 500 = 1. A zero width throws DivideByZeroException.
		int whichScreen = (this.ScrollX + this.screenWidth / 2) / this.screenWidth;
		this.snapToScreen(whichScreen,isDelay);
	}

	private void snapToScreen(int whichScreen, bool isDelay = true)
	{
		// The direction is stored before the early return, so it changes even when a running
		// animation blocks the new snap.
		this.mLastScrollDirection = whichScreen - this.mCurrentScreen;
		if (!this.scroller.IsFinished)
		{
			return;
		}
		whichScreen = Math.Max(0, Math.Min(whichScreen, this.ChildCount - 1));
		RENVETOUtils.WriteLine($"snapToScreen:{whichScreen}");
		this.mNextScreen = whichScreen;
		// Going to page 1 of width 500 from ScrollX 700 gives a delta of -200 and, with isDelay,
		// 400 ms; without isDelay the scroll has zero duration.
		int delta = whichScreen * this.screenWidth - this.ScrollX;
		this.scroller.StartScroll(this.ScrollX, 0, delta, 0, isDelay ? Math.Abs(delta) * 2:0);
		this.Invalidate();
	}

	public override void ComputeScroll()
	{
		if (this.scroller.ComputeScrollOffset())
		{
			this.ScrollTo(this.scroller.CurrX, this.scroller.CurrY);
			this.PostInvalidate();
			return;
		}
		// After the animation ends, the target is committed once, and the stored direction moves
		// Position by one step.
		if (this.mNextScreen != ViewFlow.invalidScreen)
		{
			this.mCurrentScreen = Math.Max(0, Math.Min(this.mNextScreen, this.ChildCount - 1));
			this.mNextScreen = ViewFlow.invalidScreen;
            this.postViewSwitched(this.mLastScrollDirection);
		}
    }

	private void setVisibleView(int indexInBuffer, bool uiThread)
	{
		this.mCurrentScreen = Math.Max(0, Math.Min(indexInBuffer, this.ChildCount - 1));
		// Jumps with a zero-duration scroll; when the view is already there, OnScrollChanged is
		// called directly so that hook still runs.
		int delta = this.mCurrentScreen * this.screenWidth - this.scroller.CurrX;
		this.scroller.StartScroll(this.scroller.CurrX, this.scroller.CurrY, delta, 0, 0);
		if (delta == 0)
		{
			this.OnScrollChanged(this.scroller.CurrX + delta, this.scroller.CurrY, this.scroller.CurrX + delta, this.scroller.CurrY);
		}
		// Invalidate serves callers on the UI thread; PostInvalidate queues the redraw for other
		// callers.
		if (uiThread)
		{
			this.Invalidate();
			return;
		}
		this.PostInvalidate();
	}

	public void setOnViewSwitchListener(ViewFlow.ViewSwitchListener l)
	{
		this.mViewSwitchListener = l;
	}

	public void SetSelection(int position)
	{
		// Cancels any pending commit and stops the animation, so ComputeScroll cannot later move
		// Position again.
		this.mNextScreen = ViewFlow.invalidScreen;
		this.scroller.ForceFinished(true);

        int oldPosition = this.position;
		position = Math.Max(position, 0);
		position = Math.Min(position, this.ChildCount - 1);
		if (position < 0)
		{
			return;
		}
		Android.Views.View newView = this.GetChildAt(position);
		this.position = position;
		this.setVisibleView(this.position, true);
        this.RequestLayout();
        if (this.mViewSwitchListener != null && oldPosition != this.position)
        {
            this.mViewSwitchListener.onSwitched(newView, this.position);
        }
	}

	private void postViewSwitched(int direction)
    {
		// A zero direction, such as a snap back to the same page, leaves Position and the listener
		// untouched.
		if (direction == 0) return;

		var oldPosition = this.position;
		if (direction > 0)
		{
			this.position++;
			this.position = Math.Min(position, this.ChildCount - 1);
		}
		else
		{
			this.position--;
			this.position = Math.Max(position, 0);
		}
		this.setVisibleView(this.position, true);
		this.RequestLayout();
		if (this.mViewSwitchListener != null && oldPosition != position)
		{
            mViewSwitchListener.onSwitched(this.GetChildAt(position), position);
        }
	}

    bool isHaveSameTypeParent
    {
		get
        {
			for (IViewParent vt = this.Parent; vt != null; vt = vt.Parent)
            {
				if (vt is ViewFlow)
                {
					return true;
                }
            }
            return false;
        }
    }

    public override bool DispatchTouchEvent(MotionEvent e)
    {
        // A new gesture clears the flags left by the previous one: the disallow request, isFirst
        // and IsDelay.
        if(e.Action== MotionEventActions.Down)
        {
			RequestDisallowInterceptTouchEvent(false);
			isFirst = true;
			IsDelay = false;
        }


		// A nested pager keeps its ancestors from intercepting until it is flagged as scrolled to
		// the bottom; that flag is then cleared and the ancestors may intercept again.
		if (isHaveSameTypeParent && !isScrolledToBottom)
        {
            Parent.RequestDisallowInterceptTouchEvent(true);
        }
        else
		{
			isScrolledToBottom = false;
            Parent.RequestDisallowInterceptTouchEvent(false);
        }
        return base.DispatchTouchEvent(e);
    }

    private bool isScrolledToBottom;
	

    protected override void OnOverScrolled(int scrollX, int scrollY, bool clampedX, bool clampedY)
    {
        base.OnOverScrolled(scrollX, scrollY, clampedX, clampedY);
		// clampedY records hitting a vertical limit: at offset 0 it marks the top, otherwise the
		// bottom.
		if(scrollY==0)
        {
            isScrolledToTop = clampedY;
            isScrolledToBottom = false;
        }
        else
        {
            isScrolledToTop = false;
            isScrolledToBottom = clampedY;
        }

    }

    protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
    {
        base.OnScrollChanged(l, t, oldl, oldt);

        // Only before Gingerbread are the top and bottom flags derived from ScrollY here; on later
        // versions, only OnOverScrolled sets them.
        if (Build.VERSION.SdkInt < BuildVersionCodes.Gingerbread)
        {

            if (ScrollY == 0)
            {
                isScrolledToTop = true;
                isScrolledToBottom = false;
            }
            else if (ScrollY + Height - this.PaddingTop - this.PaddingBottom == (this.ChildCount > 0 ? this.GetChildAt(0).Height : this.Height))
            {
                // Bottom means ScrollY plus the height inside padding equals the first child's
                // height, or this view's own height when there are no children.
                isScrolledToBottom = true;
                isScrolledToTop = false;
            }
            else
            {
                isScrolledToTop = false;
                isScrolledToBottom = false;
            }
        }
        
    }

    /// <summary>
    /// Receives the page view and its index after Position changes through a swipe or SetSelection.
    /// </summary>
    public interface ViewSwitchListener
	{
		void onSwitched(Android.Views.View view, int position);
	}
}

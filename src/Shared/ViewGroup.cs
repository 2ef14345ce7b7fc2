/*
 * Base container for shared views. It keeps viewList, the shared children, in step with
 * realViewGroup, the native container that holds their views. AddChidren detaches a view from any
 * previous parent, adds it to both, and, when refreshing is allowed, refreshes it and its children
 * and sets their Parent links. For VerticalScrolViewLayout it also keeps a tagged filler layout as
 * the last native child so the content is at least as tall as the group. Removal methods go
 * through RemoveFromParent, which clears Parent links down the whole subtree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Shared
{
    public class ViewGroup : View
    {
        /// <summary>
        /// The native container that children are added to. viewGroup is the outer native view and
        /// may be a different object, as in MusicVerticalScrolViewLayout.
        /// </summary>
        internal Android.Views.ViewGroup realViewGroup;

        internal Android.Views.ViewGroup viewGroup
        {
            get { return AndroidView as Android.Views.ViewGroup; }
            set { AndroidView = value; }
        }

        public virtual void AddChidren(View view)
        {
            // A view is in one group's list at a time, as its native view has one parent.
            view.Parent?.viewList.Remove(view);
            view.Parent = this;
            viewList.Add(view);

            // The filler must stay last, so it is taken out before the new child goes in and is
            // added again below.
            if (GetType() == typeof(VerticalScrolViewLayout) && 0 < realViewGroup.ChildCount)
            {
                Android.Views.View lastChild = realViewGroup.GetChildAt(realViewGroup.ChildCount - 1);
                if (lastChild.Tag != null && lastChild.Tag.ToString() == "填充")
                {
                    realViewGroup.RemoveViewAt(realViewGroup.ChildCount - 1);
                }
            }

            if (view.AndroidView.Parent != null)
            {
                (view.AndroidView.Parent as Android.Views.ViewGroup)?.RemoveView(view.AndroidView);
            }

            realViewGroup.AddView(view.AndroidView);

            // When refreshing isn't allowed, the method returns here. A filler removed above isn't
            // added back until a later add.
            if (!IsCanRefresh)
            {
                return;
            }

            view.Refresh();

            // After 100 ms, on the main thread, the height is raised by one and then lowered by
            // one. This leaves it unchanged but sets it twice.
            if (view is GestureLockView)
            {
                new System.Threading.Thread(() =>
                {
                    System.Threading.Thread.Sleep(100);
                    Application.RunOnMainThread(() =>
                    {
                        (view as GestureLockView).Height = view.Height + 1;
                        (view as GestureLockView).Height = view.Height - 1;
                    });
                }).Start();
            }

            if (GetType() == typeof(VerticalScrolViewLayout))
            {
                // The filler makes up the difference between the group's height and the children's
                // total height minus 10. Example: a group of 600 with children of 200 and 250
                // gives content 440 and filler 160. Content at or above 600 gives a filler of
                // height 0.
                int contentHeight = -10;
                foreach (View childView in viewList)
                {
                    contentHeight += childView.Height;
                }
                int groupHeight = realViewGroup.LayoutParameters.Height;
                realViewGroup.AddView(new Android.Widget.LinearLayout(Application.Activity) { Tag = "填充" },
                    new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, contentHeight < groupHeight ? groupHeight - contentHeight : 0));
            }

            addParentToAllSubViews(view);

            if (view is ViewGroup)
            {
                ViewGroup vg = (ViewGroup)view;
                for (int i = 0; i < vg.ChildrenCount; i++)
                {
                    vg.GetChildren(i).Refresh();
                }
            }
        }
        /// <summary>
        /// Walks the subtree depth-first and sets each child's Parent to the group that holds it,
        /// so links stay correct for groups that were filled before being attached.
        /// </summary>
        internal void addParentToAllSubViews(View view)
        {
            if (view is ViewGroup)
            {
                ViewGroup vg = view as ViewGroup;
                for (int i = 0; i < vg.viewList.Count; i++)
                {
                    View childView = vg.viewList[i];
                    if (childView != null)
                    {
                        childView.Parent = vg;
                        addParentToAllSubViews(childView);
                    }
                }
            }
        }

        public int ChildrenCount { get { return viewList.Count; } }

        string backgroundImagePath;
        public virtual string BackgroundImagePath
        {
            get { return backgroundImagePath; }
            set
            {
                backgroundImagePath = value;
                // The path is always stored, but it is shown only when refreshing is allowed, the
                // path isn't null and Radius is 0. Refresh applies it again later.
                if (!IsCanRefresh || backgroundImagePath == null || Radius != 0u)
                {
                    return;
                }
                Background(backgroundImagePath);
            }
        }
        public override void Refresh()
        {
            base.Refresh();
            BackgroundImagePath = backgroundImagePath;
        }

        /// <summary>
        /// Only the direct child is detached. Its own children keep their Parent links.
        /// </summary>
        internal virtual void Remove(View view)
        {
            if (view == null)
            {
                return;
            }

            viewList.Remove(view);
            realViewGroup.RemoveView(view.AndroidView);
            view.Parent = null;
        }

        /// <summary>
        /// Clears Parent on every descendant, deepest levels first, before the group itself leaves
        /// its parent.
        /// </summary>
        internal virtual void removeChildParent()
        {
            for (int i = 0; i < viewList.Count; i++)
            {
                View childView = viewList[i];
                if (childView != null)
                {
                    if (childView is ViewGroup)
                    {
                        (childView as ViewGroup).removeChildParent();
                    }
                    childView.Parent = null;
                }
            }
        }
        public override void RemoveFromParent()
        {
            removeChildParent();
            base.RemoveFromParent();
        }
        /// <summary>
        /// Always removes index 0, so the loop ends only if each RemoveFromParent takes the child
        /// out of viewList.
        /// </summary>
        public virtual void RemoveAll()
        {
            while (0 < viewList.Count)
            {
                GetChildren(0)?.RemoveFromParent();
            }
        }

        public virtual void RemoveAt(int index)
        {
            GetChildren(index)?.RemoveFromParent();
        }

        /// <summary>
        /// Returns null instead of throwing for any index outside 0 to Count - 1.
        /// </summary>
        public View GetChildren(int index)
        {
            if (viewList.Count - 1 < index || index < 0)
            {
                return null;
            }
            return viewList[index];

        }

        public void RemoveViewByType(Type type)
        {
            for (int i = 0; i < viewList.Count; i++)
            {
                // Matches the exact type only; subclasses are kept. After a removal, i is stepped
                // back so the item that moves into slot i is checked next.
                if (viewList[i].GetType() == type)
                {
                    viewList[i].RemoveFromParent();
                    i--;
                }
            }

        }

        public void RemoveViewByTag(Object tag)
        {
            for (int i = 0; i < viewList.Count; i++)
            {
                // == on object compares references, so two separately boxed equal numbers don't
                // match. Only the same tag object or an interned string does.
                if (viewList[i].Tag == tag)
                {
                    viewList[i].RemoveFromParent();
                    i--;
                }
            }
        }
        /// <summary>
        /// Order follows the order of addition. GetChildren, RemoveAt and ChildrenCount all index
        /// into this list, not the native container.
        /// </summary>
        internal List<View> viewList = new List<View>();
    }
}

/*
 * Turns a drag across a three by three grid into a string of cell digits. cellAt maps each touch
 * point to a cell, and select adds each new cell once and fills in a skipped middle cell. The
 * listener hears each cell as it is added and, on release, the whole string with its length. A
 * touch down clears the pattern and the matched state; the colour and style setters only store
 * values.
 */
using System;
using Android.Content;
using Android.Views;

namespace Com.Renveto.Widget.Gesturelock
{
    /// <summary>
    /// A 3×3 grid of cells, numbered 1 to 9 from the top left. A drag through cells selects each once
    /// (a cell passed over between two selected ones is selected too); the release reports the
    /// pattern.
    /// </summary>
    public class GestureLockView : View
    {
        public interface IOnLockVerifyListener
        {
            void OnGestureSelected(int p0);

            void OnGestureFinished(string p0, int p1);
        }

        IOnLockVerifyListener listener;
        string selected = "";

        public GestureLockView(Context context) : base(context)
        {
        }

        public Java.Lang.Boolean MatchedState { get; private set; }
        public bool SolidType { get; private set; }
        public int MatchedPathColor { get; private set; }
        public int TouchedPathColor { get; private set; }
        public int UnmatchedPathColor { get; private set; }
        public int BorderColor { get; private set; }

        public void SetOnLockVerifyListener(IOnLockVerifyListener listener) { this.listener = listener; }
        public void SetLockViewMatchedState(Java.Lang.Boolean matched) { MatchedState = matched; Invalidate(); }
        public void SetSolidType(bool solid) { SolidType = solid; Invalidate(); }
        public void SetMatchedPathColor(int color) { MatchedPathColor = color; }
        public void SetTouchedPathColor(int color) { TouchedPathColor = color; }
        public void SetUnmatchedPathColor(int color) { UnmatchedPathColor = color; }
        public void SetBorderColor(int color) { BorderColor = color; }

        /// <summary>
        /// The cell whose circle holds the point, or 0.
        /// </summary>
        int cellAt(float x, float y)
        {
            // The grid is a square of three cells along the shorter side, and a point counts only
            // inside a circle of radius 0.4 cell around a cell's centre. With 100 px cells,
            // (150,150) is cell 5, but the corner point (100,100) lies about 70 px from the centre
            // and gives 0.
            float size = Math.Min(Width, Height) / 3f;
            if (size <= 0) return 0;
            int column = (int)(x / size), row = (int)(y / size);
            if (column < 0 || column > 2 || row < 0 || row > 2) return 0;
            float dx = x - (column + 0.5f) * size, dy = y - (row + 0.5f) * size;
            return dx * dx + dy * dy <= size * size * 0.16f ? row * 3 + column + 1 : 0;
        }

        void select(int cell)
        {
            // 0, meaning no cell, and cells already in the pattern are ignored, so each digit
            // appears once.
            if (cell == 0 || selected.Contains(cell.ToString())) return;
            if (selected.Length > 0)
            {
                int last = selected[selected.Length - 1] - '0';
                // Rows and columns run from 0 to 2. A cell that is neither one row nor one column
                // away from the last one lies across a middle cell, which is selected first: 1
                // then 3 adds 2, 1 then 9 adds 5, while 1 then 8 adds nothing.
                if (Math.Abs((last - 1) / 3 - (cell - 1) / 3) != 1 && Math.Abs((last - 1) % 3 - (cell - 1) % 3) != 1)
                    select((last + cell) / 2);
            }
            selected += cell;
            listener?.OnGestureSelected(cell);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    selected = "";
                    MatchedState = null;
                    select(cellAt(e.GetX(), e.GetY()));
                    break;
                case MotionEventActions.Move:
                    select(cellAt(e.GetX(), e.GetY()));
                    break;
                case MotionEventActions.Up:
                    // A touch that hit no cell reports nothing on release.
                    if (selected.Length > 0)
                        listener?.OnGestureFinished(selected, selected.Length);
                    break;
            }
            Invalidate();
            return true;
        }
    }
}

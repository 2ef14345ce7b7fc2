/*
 * Wraps the library picker widget as a shared View and forwards its selection changes to
 * OnSelectChangeEvent as three column indexes. setPicker feeds a two-level linked picker whose
 * second level is flattened into one string per first-level item. setNPicker passes three
 * independent lists unchanged. The color members split a packed 0xAARRGGBB uint into bytes before
 * building an Android Color.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Com.Renveto.Widget.Pickerview.View;

namespace Shared
{
    public class UIPickerView : View
    {
        private RENVETOPickerViewNT mPickerViewNT
        {
            get => AndroidView as RENVETOPickerViewNT;
            set => AndroidView = value;
        }

        /// <summary>
        /// Separator appended after each second-column item when setPicker joins the items into one
        /// string.
        /// </summary>
        private static string SPLIT_FLAG = ">-<";
        private uint pickerBackgroundColor;
        private OnSelectChangeListener mOnSelectChangeListener;

        public Action<int, int, int> OnSelectChangeEvent;

        public UIPickerView()
        {
            mPickerViewNT = new RENVETOPickerViewNT(Application.Activity);
            mOnSelectChangeListener = new OnSelectChangeListener(this);
            mPickerViewNT.SetOptionsSelectChangeListener(mOnSelectChangeListener);
        }

        public void setCurrentItems(int option1, int option2, int option3)
        {
            mPickerViewNT.SetCurrentItems(option1, option2, option3);
        }

        /// <summary>
        /// 联动selector
        /// </summary>
        /// <param name="mFirstList">第一列list</param>
        /// <param name="mSecondList">第二列集合，由于第二列受第一列影响，显示对应的数据
        /// 所以用<string>集合集合
        /// </param>
        public void setPicker(List<string> mFirstList, List<List<string>> mSecondList)
        {
            if (mFirstList == null)
            {
                return;
            }

            // Each first-column entry needs exactly one second-column list. On a count mismatch
            // the picker keeps its old data and nothing is reported.
            if (mFirstList.Count != mSecondList.Count)
            {
                return;
            }

            List<string> SecondList = new List<string>();
            for (int i = 0; i < mSecondList.Count; i++)
            {
                // For ["a", "b"] the loop builds "a>-<b>-<", with a trailing separator; an empty
                // inner list gives an empty string.
                var text = "";
                //第一层循环，内部开始遍历这个<string>
                for (int j = 0; j < mSecondList[i].Count; j++)
                {
                    //追加
                    text = text + mSecondList[i][j] + SPLIT_FLAG;
                }

                SecondList.Add(text);
            }

            // SecondList has one joined string per first-column item, in the same order.
            mPickerViewNT.SetPickerString(mFirstList, SecondList);
        }

        /// <summary>
        /// 三层联动selector
        /// </summary>
        /// <param name="mFirstList">第一列list</param>
        /// <param name="mSecondList">第二列list</param>
        /// <param name="mThirdList">第三列list</param>
        public void setNPicker(List<string> mFirstList, List<string> mSecondList, List<string> mThirdList)
        {
            // The lists go to the widget as given, with no null or length check here.
            mPickerViewNT.SetNPicker(mFirstList, mSecondList, mThirdList);
        }

        public void setTextColorCenter(uint mColor, int indexID)
        {
            // For 0xFF336699 this gives A = 255, R = 0x33, G = 0x66 and B = 0x99.
            var R = (byte)(0xff & mColor / 256 / 256);
            var G = (byte)(0xff & mColor / 256);
            var B = (byte)(0xff & mColor);
            var A = (byte)(0xff & mColor / 256 / 256 / 256);
            mPickerViewNT.SetTextColorCenter(Android.Graphics.Color.Argb(A, R, G, B), indexID);
        }

        /// <summary>
        /// Write-only; the size is passed straight to the widget.
        /// </summary>
        public float TextSize { set => mPickerViewNT.SetTextContentSize(value); }

        public uint PickerBackgroundColor
        {
            set
            {
                // The packed value is kept in the field and converted the same way as the other
                // colors.
                pickerBackgroundColor = value;
                var R = (byte)(0xff & pickerBackgroundColor / 256 / 256);
                var G = (byte)(0xff & pickerBackgroundColor / 256);
                var B = (byte)(0xff & pickerBackgroundColor);
                var A = (byte)(0xff & pickerBackgroundColor / 256 / 256 / 256);
                mPickerViewNT.SetPickerBackgroundColor(Android.Graphics.Color.Argb(A, R, G, B));
            }
        }

        public class OnSelectChangeListener : Java.Lang.Object, Com.Renveto.Widget.Pickerview.Listener.IOnOptionsSelectChangeListener
        {
            private UIPickerView _UIPickerView;

            public OnSelectChangeListener(UIPickerView view)
            {
                _UIPickerView = view;
            }

            public void OnOptionsSelectChanged(int selectIndex1, int selectIndex2, int selectIndex3)
            {
                // Indexes arrive in column order; with no subscriber the change is dropped.
                _UIPickerView.OnSelectChangeEvent?.Invoke(selectIndex1, selectIndex2, selectIndex3);
            }
        }
    }
}

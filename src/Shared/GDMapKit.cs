using System;
using Java.Lang;

namespace Shared
{
    /// <summary>
    /// Map picker kept as a stub so callers still compile; Show only writes a console line and
    /// never invokes the callback.
    /// </summary>
    public class GDMapKit
    {
        /// <summary>
        /// /地图  </summary>
        /// <param name="action">回调，latitude：纬度，Longitude：经度，radius：地理位置围栏半径，poiName：地名/param>
        /// <param name="titleName">导航标题，默认为空</param>
        /// <param name="saveName">右边文字，默认为保存</param>
        /// <param name="bSetHome">是否进行保存标记设置</param>
        /// <param name="mLatitude">现有纬度</param>
        /// <param name="mLongitude">现有经度</param>
        /// <param name="mRadius">现有半径</param>
        public static void Show(Action<double, double, int, string> action, string titleName = "", string saveName = "保存", bool bSetHome = false, double mLatitude = 0, double mLongitude = 0,
            int mRadius = 500)
        {
            Console.WriteLine("高德库已经去掉了");
        }
    }
}

/*
 * Declares a View subclass for video with Start, Stop and a write-only URL; neither these members
 * nor the constructor contains any statement.
 */
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Graphics;
using Android.Media;
using Java.Net;
using Android.Graphics.Drawables;
using Android.Text;

namespace Shared
{
    /// <summary>
    /// 视频播放
    /// </summary>
    public class Video : View
    {
        public Video()
        {

        }

        /// <summary>
        /// 开始播放视频，如果页面弹出后直接播放视频有可能会出现无法播放的情况，建议延迟1秒后播放。
        /// </summary>
        public void Start()
        {
            
        }

        /// <summary>
        /// Only a setter exists, so the URL cannot be read back.
        /// </summary>
        public string URL
        {
            set
            { 
            }
        }

        /// <summary>
        /// 停止当前视频播放
        /// </summary>
        public void Stop()
        {
        }
    }
}

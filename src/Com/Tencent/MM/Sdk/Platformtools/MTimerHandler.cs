using Android.Runtime;

namespace Com.Tencent.MM.Sdk.Platformtools
{
}

namespace Com.Renveto.ON
{
    /// <summary>
    /// What the monitor side calls on the app's screen.
    /// </summary>
    public interface ICommon
    {
        void MoveToFront();

        void ControlMonitorScene(MonitorData p0);

        void MonitorMessagePush(string p0, string p1);

        void MonitorSceneData(MonitorData p0);
    }
}

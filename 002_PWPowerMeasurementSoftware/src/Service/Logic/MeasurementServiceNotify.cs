using PW_PowerMeasurementSoftware.Entity;

namespace PW_PowerMeasurementSoftware.Service.Logic
{
    /// <summary>
    /// MeasurementService → Receiver 通知デリゲート
    /// </summary>
    public delegate void MeasurementServiceNotify(object sender, MeasurementEventArgs ea);
}

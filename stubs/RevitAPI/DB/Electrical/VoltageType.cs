// Stand-in for Revit's API: a voltage the project uses (actual value and the range it stands for).
namespace Autodesk.Revit.DB.Electrical
{
    public class VoltageType : ElementType
    {
        protected internal VoltageType() { }

        public double ActualValue { get; internal set; }
        public double MinValue { get; internal set; }
        public double MaxValue { get; internal set; }

        public void SetVoltageValue(double actualValue, double minValue, double maxValue)
        {
            if (minValue > actualValue || actualValue > maxValue) throw new Autodesk.Revit.Exceptions.ArgumentException("The voltage is outside its range.");
            double a = ActualValue, mi = MinValue, ma = MaxValue;
            Log(() => { ActualValue = a; MinValue = mi; MaxValue = ma; });
            ActualValue = actualValue; MinValue = minValue; MaxValue = maxValue;
        }
    }
}

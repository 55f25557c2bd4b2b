namespace Talrelor.ColumnCalculator.UI
{
    /// <summary>
    /// Converts the units the view models hold (cm, mL, bar) into the units shown.
    /// </summary>
    public static class MathHelper
    {
        public static double CMtoMM(double centimetres)
        {
            return centimetres * 10.0;
        }

        public static double CMtoUM(double centimetres)
        {
            return centimetres * 10000.0;
        }

        public static double MLtoUL(double millilitres)
        {
            return millilitres * 1000.0;
        }

        public static double BarToPsi(double bar)
        {
            return bar * 14.5037738;
        }

        public static double BarTokPa(double bar)
        {
            return bar * 100.0;
        }
    }
}

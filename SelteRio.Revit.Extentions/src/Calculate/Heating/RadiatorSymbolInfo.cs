/*
 * Pairs a Revit family symbol with a power and a length, and formats all three as one
 * semicolon-separated string.
 */
namespace SelteRio.Revit.Extentions.Calculate.Heating
{
    public class RadiatorSymbolInfo
    {
        public Autodesk.Revit.DB.FamilySymbol symbol;
        public double Power;
        public double Length;

        public RadiatorSymbolInfo(Autodesk.Revit.DB.FamilySymbol symbol,double Power,double Length)
        {
            this.symbol = symbol;
            this.Power = Power;
            this.Length = Length;
        }

        public override string ToString()
        {
            // With an element id of 12, Power 1500 and Length 0.8, this gives
            // symbolId=12;Power=1500;Length=0.8, with the numbers formatted for the current
            // culture.
            return "symbolId=" + symbol.Id.ToString()+";Power=" + Power.ToString()+ ";Length=" + Length.ToString();
        }

    }
}

namespace SelteRio.BimCore.Models.Parameters
{
    /// <summary>
    /// Guids of the order-by rules that are no parameter of the model.
    /// </summary>
    public static class ParamInfoGuids
    {
        public const string Id_Param = "7ED87C8E-D77D-470C-8C4D-5C4E72BBACC6";

        public const string Mark_Param = "C02A8533-2CE8-435F-9B06-D719A586D8EA";
    }
}

namespace SelteRio.CncWood.BuisnessLogic.Providers
{
    using System.Collections.Generic;
    using SelteRio.BimCore.Models.Parameters;
    using SelteRio.CncUtils.BuisnessLogic.Providers;
    using SelteRio.ElementExtentions;

    public static class NamingPartsProvider
    {
        /// <summary>
        /// Get collection for additional items to order by
        /// </summary>
        /// <returns>series of parameters that are eligable for naming</returns>
        public static List<IParamInfo> CollectFramesTextParameters(DocumentContainer docH)
        {
            // The two flags passed here differ from the ordering provider, which passes false for
            // both; their meaning lives in FileNamingPartsProvider.
            return FileNamingPartsProvider.CollectFileNamingTextParameters(docH, true, false);
        }
    }
}

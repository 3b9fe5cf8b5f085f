/*
 * Builds the ordering options offered for a marking category: one parameter-based ordering for
 * each collected parameter. Ordering by element id and by mark is the fallback when none are
 * built.
 */
namespace SelteRio.CncWood.BuisnessLogic.Providers
{
    using System;
    using System.Collections.Generic;
    using SelteRio.BimCore.Models.Parameters;
    using SelteRio.BimCore.Ordering;
    using SelteRio.CncUtils.BuisnessLogic.Providers;
    using SelteRio.Common.Ordering;
    using SelteRio.Common.ValueProviders.Interfaces;
    using SelteRio.ElementExtentions;
    using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
    using SelteRio.Utilities;
    using Autodesk.Revit.DB;

    public class OrderByParameterInfosProvider : IProvider<List<IOrderBy<List<Element>>>>
    {
        private DocumentContainer _docH;
        private MarkingUiCategory _orderItemsForCat;

        public OrderByParameterInfosProvider(DocumentContainer docH, MarkingUiCategory orderItemsForCat)
        {
            _docH = docH;
            _orderItemsForCat = orderItemsForCat;
        }

        public List<IOrderBy<List<Element>>> Provide()
        {
            var toRet = new List<IOrderBy<List<Element>>>();

            try
            {
                List<IParamInfo> collected = null;
                // Text uses the file-naming text parameters and Type uses the structural framing
                // text and material parameters. Any other category collects nothing and gets the
                // fallback.
                if (_orderItemsForCat == MarkingUiCategory.Text)
                {
                    collected = FileNamingPartsProvider.CollectFileNamingTextParameters(_docH, false, false);
                }
                else if (_orderItemsForCat == MarkingUiCategory.Type)
                {
                    collected = MaterialsProvider.CollectStructuralFramingTextAndMaterialParameters(_docH);
                }

                if (!collected.IsNullOrEmptyIList())
                {
                    foreach (var item in collected)
                    {
                        toRet.Add(new OrderByParamInfoProvider(item));
                    }
                }
            }
            catch (Exception)
            {
            }

            // The fallback is added only when the list is empty. If an exception stops the loop
            // partway, the orderings already added are returned without it.
            if (toRet.IsNullOrEmptyIList())
            {
                toRet.Add(new OrderByElementsId());
                toRet.Add(new OrderByElementMark());
            }

            return toRet;
        }
    }
}

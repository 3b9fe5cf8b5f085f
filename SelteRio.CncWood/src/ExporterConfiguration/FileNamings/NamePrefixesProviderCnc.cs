/*
 * Builds a new list of element name providers on each call, with fresh instances in this order:
 * EmptyNameProvider, CategoryNameProvider, ProjectNameProvider, ProjectNumberProvider.
 */
using System.Collections.Generic;
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using SelteRio.Common.ValueProviders.Interfaces;
using Autodesk.Revit.DB;

namespace SelteRio.CncWood.ExporterConfiguration.FileNamings
{
    public class NamePrefixesProviderCnc : IProvider<List<INameProvider<Element>>>
    {
        public List<INameProvider<Element>> Provide()
        {
            return new List<INameProvider<Element>>
            {
                new EmptyNameProvider(),
                new CategoryNameProvider(),
                new ProjectNameProvider(),
                new ProjectNumberProvider()
            };
        }
    }
}

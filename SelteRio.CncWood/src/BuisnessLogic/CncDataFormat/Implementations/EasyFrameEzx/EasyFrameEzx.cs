/*
 * Flattens an EZF batch into a flat list of EZX part records meant for XML serialization.
 * CreateEzxFromEzfBatch walks jobs, bundles, building components and parts, copying names,
 * material, part type and point lists into an EzxPart and its Optional block. When a wrapper in
 * the supplied list matches a part, the element's "Hole Radius" type parameter becomes a diameter
 * in inches. The result also carries a source-application string built from the current package's
 * display name and version.
 */
using SelteRio.CncWood.BuisnessLogic.CncDataFormat.Implementations.EasyFrame;
using SelteRio.ElementUtils;
using SelteRio.Revit.UnitUtilities;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SelteRio.CncWood.BuisnessLogic.CncDataFormat.Implementations.EasyFrameEzx
{
    public class EasyFrameEzx
    {
        /// <summary>
        /// The root object holds one parameter set plus every part from every job of the batch, in
        /// traversal order.
        /// </summary>
        public class EasyFrameData
        {
            public EzxParameterSet EzxParameters { get; set; } = new EzxParameterSet();
            public List<EzxPart> ArrayOfEzxPart { get; set; } = new List<EzxPart>();
        }
        
        public class EzxParameterSet
        {
            public string SourceApplication { get; set; }
        }

        /// <summary>
        /// One part, carrying the names of the job, package and structure that contain it so the
        /// EZF hierarchy survives the flattening.
        /// </summary>
        public class EzxPart
        {
            public string JobName { get; set; }
            public string PackageName { get; set; }
            public string StructureName { get; set; }
            public string MaterialName { get; set; }
            public string PartTypeName { get; set; }
            public Optional Optionals { get; set; }
            public List<EzxPoint2d> ElevationPoints { get; set; } = new List<EzxPoint2d>();
            public List<EzxPoint2d> PlanviewPoints { get; set; } = new List<EzxPoint2d>();
            public List<string> FixedLabels { get; set; } = new List<string>();
        }

        public class Optional
        {            
            public string PartId { get; set; }
            public string SubAssemblyName { get; set; }
            public int FamilyTypeId { get; set; }
            public int PackageLayer { get; set; }
            public bool DoNotCut { get; set; }
            public bool IsSheet { get; set; }
            public double Diameter { get; set; }

            /// <summary>
            /// XmlIgnore keeps this flag out of the output; it only feeds ShouldSerializeDiameter.
            /// </summary>
            [XmlIgnore] public bool SerializeDiameter { get; set; }

            /// <summary>
            /// XmlSerializer calls ShouldSerialize plus the property name before writing Diameter,
            /// so Diameter is written only when this flag was set.
            /// </summary>
            public bool ShouldSerializeDiameter()
            {
                return SerializeDiameter;
            }

            public List<string> Instructions { get; set; } = new List<string>();
        }

        public class EzxPoint2d
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        /// <summary>
        /// Returns one EzxPart for each EZF part. The structuralElements list may be null, in which
        /// case no part gets a diameter.
        /// </summary>
        public static EasyFrameData CreateEzxFromEzfBatch(EasyFrameEzf.EasyFrameEzf.Batch ezfBatch, List<EasyFramePartElementWrapper> structuralElements)
        {
            EasyFrameData easyFrame = new EasyFrameData();
            foreach (var job in ezfBatch.Jobs)
            {
                foreach (var bundle in job.Bundles)
                {
                    foreach (var structure in bundle.BuildingComponents)
                    {
                        foreach (var ezfPart in structure.Parts)
                        {
                            // The points are copied into new EzxPoint2d objects rather than shared
                            // with the EZF part.
                            EzxPart ezxPart = new EzxPart()
                            {
                                JobName = job.JobName,
                                PackageName = bundle.BundleName,
                                StructureName = structure.ComponentName,
                                MaterialName = ezfPart.Material,
                                PartTypeName = ezfPart.PartTypeName,
                                ElevationPoints = ezfPart.ElevationPoints.Select(point => new EzxPoint2d()
                                {
                                    X = point.X,
                                    Y = point.Y,
                                }).ToList(),
                                PlanviewPoints = ezfPart.PlanviewPoints.Select(point => new EzxPoint2d()
                                {
                                    X = point.X,
                                    Y = point.Y,
                                }).ToList(),
                            };

                            // DoNotCut is the negation of the EZF CutMe flag. Diameter stays 0 and
                            // unserialized unless it is set below.
                            var optional = new Optional()
                            {
                                PartId = ezfPart.PartId,
                                FamilyTypeId = ezfPart.FamilyTypeId,
                                PackageLayer = ezfPart.BundleLayer,
                                DoNotCut = !ezfPart.CutMe,
                            };

                            // Parts are matched by PartUniqueId. Find returns the first wrapper
                            // with that id, or null, and the null-conditional also yields null
                            // when the list itself is null.
                            var structuralElementData = structuralElements?.Find(x => x.P.PartUniqueId == ezfPart.PartUniqueId);
                            if (structuralElementData != null)
                            {
                                // Only a type-level parameter is read; without it the part keeps
                                // no diameter.
                                var holeRadiusParameter = structuralElementData.E.GetTypeParameter("Hole Radius");
                                if(holeRadiusParameter != null)
                                {
                                    optional.SerializeDiameter = true;
                                    // The radius is doubled in API units, converted to decimal
                                    // inches rounded to three places, then rounded again to two.
                                    // For example, a converted 0.438 becomes 0.44.
                                    optional.Diameter = holeRadiusParameter.GetParameterValueAsDoubleNotNullable() *2;
                                    optional.Diameter = MyUnit.ConvertToDecimalInchesFromApiWithRoundingSpecified(optional.Diameter,structuralElementData.E.Document, 3);
                                    optional.Diameter = System.Math.Round(optional.Diameter, 2);
                                }
                            }

                            

                            ezxPart.Optionals = optional;

                            easyFrame.ArrayOfEzxPart.Add(ezxPart);
                        }
                    }
                }
            }

            // This is set after the loops, so it is filled even when the batch has no parts.
            easyFrame.EzxParameters.SourceApplication = $"{CurrentPackage.Component.DisplayName} {CurrentPackage.Component.DisplayVersion}";

            return easyFrame;
        }

        public class EyxParameters
        {
        }
    }
}

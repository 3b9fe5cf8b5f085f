namespace SelteRio.Revit.Extentions.VB
{
    internal class FormElementsBid
    {
        /// <summary>
        /// Members number implicitly from 0 in declaration order, so None is 0 and is the default
        /// value; inserting a member mid-list shifts every later value, e.g. DataInit is 25 and
        /// ExplodeWall 26.
        /// </summary>
        internal enum ExitCodes
        {
            None,
            AdjustView,
            PickElement,
            Configuration,
            AnalyseAreas,
            ChooseCategory,
            Changed,
            AnalyseQuantities,
            ConfigureGrouping,
            InsertComponents,
            RoomNumbering,
            SpaceNumbering,
            SetAreaName,
            SetAreaNumber,
            BackToEnergy,
            CalculateThermalLossParameters,
            Loading,
            ReplaceWindowWithWindow,
            ReplaceCurtWallWithWindow,
            ReplaceDoorWithDoor,
            ModifyWindowAssembly,
            ModifyDoorAssembly,
            AddWindowToCurtainWall,
            ResizeAssemblyByWindow,
            ResizeWindowByAssembly,
            DataInit,
            ExplodeWall,
        }

        /// <summary>
        /// Private, so only code inside FormElementsBid can name it; None (0) is its default.
        /// </summary>
        private enum ModificationModes
        {
            None,
            ChangeValues,
            ChangeMaterial,
            ChangeFamilyType,
            ChangeEnergyGroup,
        }

        /// <summary>
        /// Declared public, but reachable only within this assembly because the enclosing class is
        /// internal; Normal (0) is the default.
        /// </summary>
        public enum WorkMode
        {
            Normal,
            FromAnalyseEnergy,
            ModifyEnergy,
        }
    }
}

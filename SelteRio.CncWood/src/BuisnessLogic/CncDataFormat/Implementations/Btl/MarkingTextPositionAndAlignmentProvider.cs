/*
 * Maps a BTLx text marking's settings to a single integer code. The constructor fills a lookup
 * table keyed by the text flag, vertical position and horizontal position written one after
 * another. CalculateNumber builds the same kind of key from a TextType and reads that table. It
 * returns a fixed code for rotated overlapping text, and a default when nothing matches.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.CNC.MarkingConfig;
using System.Collections.Generic;

namespace SelteRio.CncWood.BuisnessLogic.CncDataFormat.Implementations.Btl
{
    public class MarkingTextPositionAndAlignmentProvider
    {
        public MarkingTextPositionAndAlignmentProvider()
        {
            // The table has eighteen entries: each combination of the two text-flag values with
            // three vertical and three horizontal positions. Keys are the three values' string
            // forms run together, so they must be built in the same flag, vertical, horizontal
            // order that CalculateNumber uses.
            _positionBits = new Dictionary<string, int>();

            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._0}{BtlMarkingHorizontalPosition._0}", 147);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._0}{BtlMarkingHorizontalPosition._1}", 163);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._0}{BtlMarkingHorizontalPosition._2}", 195);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._1}{BtlMarkingHorizontalPosition._0}", 149);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._1}{BtlMarkingHorizontalPosition._1}", 165);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._1}{BtlMarkingHorizontalPosition._2}", 197);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._2}{BtlMarkingHorizontalPosition._0}", 153);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._2}{BtlMarkingHorizontalPosition._1}", 169);
            _positionBits.Add($"{BtlMarkingTextYesNo._1}{BtlMarkingVerticalPosition._2}{BtlMarkingHorizontalPosition._2}", 201);

            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._0}{BtlMarkingHorizontalPosition._0}", 146);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._0}{BtlMarkingHorizontalPosition._1}", 162);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._0}{BtlMarkingHorizontalPosition._2}", 194);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._1}{BtlMarkingHorizontalPosition._0}", 148);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._1}{BtlMarkingHorizontalPosition._1}", 164);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._1}{BtlMarkingHorizontalPosition._2}", 196);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._2}{BtlMarkingHorizontalPosition._0}", 152);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._2}{BtlMarkingHorizontalPosition._1}", 168);
            _positionBits.Add($"{BtlMarkingTextYesNo._0}{BtlMarkingVerticalPosition._2}{BtlMarkingHorizontalPosition._2}", 200);
        }

        /// <summary>
        /// Filled once in the constructor and only read afterwards.
        /// </summary>
        private Dictionary<string, int> _positionBits;

        public int CalculateNumber(BTLxXml.TextType txt)
        {
            // This default is returned when the key is not in the table or any step throws. It
            // equals the entry for text flag _1, vertical _1, horizontal _2.
            int result = 197;

            // Any exception is swallowed and the default is returned; a null txt, for example,
            // throws on the first property read.
            try
            {
                // Checked first, so a rotated overlapping text returns 1093 whatever its flags and
                // positions are.
                if (txt.RotatedAsOverllaping)
                {
                   
                    return 1093;
                }
                // The key uses the same order as the constructor's keys. A value whose string form
                // matches none used there misses the table and leaves the default.
                string key = $"{txt.TextYesNo}{txt.VerticalPosition}{txt.HorizontalPosition}";
                if (_positionBits.ContainsKey(key))
                {
                    result = _positionBits[key];
                }
            }
            catch
            {
            }
            return result;
        }
    }
}

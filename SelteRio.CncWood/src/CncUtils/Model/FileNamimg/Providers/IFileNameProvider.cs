using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using System.Collections.Generic;

namespace SelteRio.CncUtils.Model.FileNamimg.Providers
{
    /// <summary>
    /// Gives the export file name of one frame or of several frames exported into one file.
    /// </summary>
    public interface IFileNameProvider
    {
        string GenerateFileName(IParsedHost parsedFrame);

        string GenerateFileName(List<IParsedHost> parsedFrames);

        void ClearNames();
    }
}

/*
 * Builds an export file name for one or more parsed frames: each frame's host element gets a name,
 * the distinct names are joined with underscores, and the stored extension is appended. Assembly
 * instances use their own element name, and every other host goes through the injected name
 * provider. The two FileExtention overloads read or replace the extension at any time. No state is
 * kept between calls.
 */
using SelteRio.CncUtils.Model.FileNamimg.Providers;
using SelteRio.CncWood.Service.Frame.LayeredFrame.Parsed;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;


namespace SelteRio.CncWood.Service.CncDataFormat
{
    public class FileNameProviderByNameProvider : IFileNameProvider
    {
        public string _fileExtention;
        public INameProvider<Element> _nameProvider;



        public FileNameProviderByNameProvider(
            string fileExtention,
            INameProvider<Element> nameProvider)
        {
            this._fileExtention = fileExtention;
            _nameProvider = nameProvider;
        }

        public string FileExtention()
        {
            return _fileExtention;
        }

        public void FileExtention(string extension)
        {
            _fileExtention = extension;
        }

        public string GenerateFileName(IParsedHost parsedFrame)
        {
            return GenerateFileName(new List<IParsedHost> { parsedFrame });
        }

        /// <summary>
        /// An empty list gives only the extension. A null entry or frame fails on GetHostElement.
        /// </summary>
        public string GenerateFileName(List<IParsedHost> parsedFrames)
        {
            // Example: hosts named "W1", "W1" and "W2" with extension ".btlx" give "W1_W2.btlx".
            // Distinct keeps first-seen order. The extension is appended as stored, so any dot
            // must be part of it.
            return string.Join(
                "_",
                parsedFrames.
                    Select(frame =>
                    frame.Frame.GetHostElement() is AssemblyInstance ? frame.Frame.GetHostElement().Name : _nameProvider.Provide(frame.Frame.GetHostElement())
                                )
                    .Distinct()
                    .ToList()) + _fileExtention;
        }
        /// <summary>
        /// Empty because this provider keeps no list of issued names.
        /// </summary>
        public void ClearNames()
        {

        }
    }
}

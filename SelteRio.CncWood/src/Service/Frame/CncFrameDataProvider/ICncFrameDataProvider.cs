using System.Collections.Generic;
using SelteRio.ElementExtentions;

namespace SelteRio.CncWood.Service.Frame.CncFrameDataProvider
{
    /// <summary>
    /// Gives the elements of the document that are exported as frames.
    /// </summary>
    public interface ICncFrameDataProvider<T>
    {
        List<T> Provide(DocumentContainer docH);
    }
}

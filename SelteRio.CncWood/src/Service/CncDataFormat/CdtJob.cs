/*
 * Pairs a file name with a LayeredHostM list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace SelteRio.CncWood.Service.CncDataFormat;

public class CdtJob
{
  public string FileName { get; set; }
  public List<LayeredHostM> AnalyzedFrames { get; set; } = new();
}

/*
 * Immutable progress snapshot handed to CSVTranStepHandler callbacks, holding a record position
 * and total plus a line position and total. The export methods in CSVHelper pass 0 for both line
 * values.
 */
using System;

namespace SoldaNex.TextLib
{
  /// <summary>
  /// CSVTranStep事件信息
  /// </summary>
  public class CSVTranStepEventArgs:EventArgs
  {
    private int _recordIndex;
    private int _lineIndex;
    private int _lineCount;
    private int _recordCount;

    /// <summary>
    /// Argument order is recordIndex, recordCount, lineIndex, lineCount.
    /// </summary>
    public CSVTranStepEventArgs(int recordIndex,int recordCount,int lineIndex, int lineCount)
    {
      _recordIndex = recordIndex;
      _lineIndex = lineIndex;
      _lineCount = lineCount;
      _recordCount = recordCount;
    }

    // readonly recordIndex
    public int RecordIndex
    {
      get
      {
        return _recordIndex;
      }
    }

    public int RecordCount
    {
      get
      {
        return _recordCount;
      }
    }

    public int LineIndex
    {
      get
      {
        return _lineIndex;
      }
    }

    public int LineCount
    {
      get
      {
        return _lineCount;
      }
    }
  }
}

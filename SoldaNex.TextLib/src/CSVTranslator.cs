/*
 * Declares a void callback delegate taking one CSVTranStepEventArgs argument.
 */
using SoldaNex.TypeLib;
using SoldaNex.Data;

namespace SoldaNex.TextLib
{
    public delegate void CSVTranStepHandler(CSVTranStepEventArgs arg);
}

/*
 * Common shape of step results: a named expression picks which value to return.
 */
namespace SoldaNex.Spider
{
    public interface IStepActionRetObject
    {
        object GetRetObject(string exp);
    }
}

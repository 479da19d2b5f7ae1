/*
 * Holds the outcome of a file download, a success flag and the list of saved files, and exposes
 * both by expression name to later steps.
 */
namespace SoldaNex.Spider
{
    using System.Collections;

    public class GetFileActionRetObject : IStepActionRetObject
    {
        private bool _downloadSuccess;
        private ArrayList _savedfiles;

        public GetFileActionRetObject(bool downloadSuccess, ArrayList savedfiles)
        {
            this._downloadSuccess = downloadSuccess;
            this._savedfiles = savedfiles;
        }

        /// <summary>
        /// Only the exact strings "Success", which yields the flag as a boxed bool, and
        /// "SavedFiles" are recognized; anything else returns null.
        /// </summary>
        public object GetRetObject(string exp)
        {
            object obj2 = null;
            if (exp == "Success")
            {
                obj2 = this._downloadSuccess;
            }
            else if (exp == "SavedFiles")
            {
                obj2 = this.SavedFiles;
            }
            return obj2;
        }

        public bool DownloadSuccess
        {
            get
            {
                return this._downloadSuccess;
            }
            // A change here is seen by every later GetRetObject("Success") call.
            set
            {
                this._downloadSuccess = value;
            }
        }

        public ArrayList SavedFiles
        {
            get
            {
                return this._savedfiles;
            }
        }
    }
}

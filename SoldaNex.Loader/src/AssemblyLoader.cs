using System;
using System.IO;
using System.Reflection;

namespace SoldaNex.Loader
{
    /// <summary>
    /// This component has a reference to an assembly. It extends the
    /// MarshallByRef object
    /// </summary>
    class AssemblyLoader : MarshalByRefObject, IDisposable 
    {
        //Declare an assembly 
        Assembly assembly = null;

        /// <summary>
        /// Runs inside the domain created by DynamicLoader, so the assembly loads into that domain
        /// and not the caller's.
        /// </summary>
        public AssemblyLoader(string fullPath)
        {
            // This check always passes because the field starts as null.
            if ( assembly == null )
                assembly = System.Reflection.Assembly.LoadFrom(fullPath);

        } //end constructor

        /// <summary>
        /// Destructor
        /// </summary>
        ~AssemblyLoader()
        {
            dispose(false);

        } //end AssemblyLoader destructor

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            dispose(true);
        }

        /// <summary>
        /// Only an explicit Dispose clears the reference and forces collection; the finalizer path
        /// does nothing.
        /// </summary>
        void dispose(bool disposing)
        {
            if (disposing)
            {
                assembly = null;
                // Collecting, waiting for finalizers and collecting again frees objects that
                // finalizers released during the first pass.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect(0);

            } //end if

        } //end method Dispose

        /// <summary>
        /// Obtains the version of the currently loaded assembly.
        /// </summary>
        /// <returns></returns>
        public string GetAssemblyVersion()
        {
            // Returns an empty string, not null, once the assembly reference has been cleared by
            // Dispose.
            if ( assembly != null )
            {
                return assembly.GetName().Version.ToString();
            } //end if

            return "";
        } //end method GetAssemblyVersion

        /// <summary>
        /// This method gets the text of an embedded resource file
        /// of the currently loaded assembly.
        /// </summary>
        /// <param name="resname">the name of the embedded resource file</param>
        /// <returns>the text of the embedded resource file</returns>
        public string GetManifestResFileText(string resname)
        {
            string strResText = "";
           
            if ( assembly != null )
            {
                // Resource names match exactly and usually include the default namespace prefix;
                // an unknown name gives a null stream.
                Stream resStream = assembly.GetManifestResourceStream(resname);
                if ( resStream != null )
                {
                    // Disposing the reader also closes the resource stream.
                    using ( StreamReader sr = new StreamReader(resStream) ) 
                    {
                        strResText = sr.ReadToEnd();                        
                    } //end using
                } //end if
            } //end if

            return strResText;

        } //end GetManifestResFileText


        /// <summary>
        /// This method creates an instance of any type that is in the currently loaded assemly.
        /// </summary>
        /// <param name="typename">the name of the type with it's namespace</param>
        /// <param name="ctorParms">the constructor arguments or null of there are none</param>
        /// <returns>the object instance</returns>
        public object GetObject(string typename, object[] ctorParms)
        {
            BindingFlags flags =
                BindingFlags.CreateInstance |
                BindingFlags.Instance |
                BindingFlags.Public;

            object obj = null;

            if ( assembly != null )
            {
                try
                {
                    // The second argument makes the type name match case-insensitively.
                    obj = assembly.CreateInstance(typename,  
                            true, flags, null, ctorParms, null, null);
                }
                catch ( Exception )
                {
                    // Exceptions are returned as values so the caller in the other domain can tell
                    // which failure happened.
                    obj = new ObjectLoadFailureException();
                }

            }
            else
            {
                // This happens only after Dispose has cleared the assembly.
                obj = new AssemblyNotLoadedException();
            } //end if-else

            return obj;

        }  //end method GetObject

        /// <summary>
        /// This method creates an instance of any object in the currently loaded assembly
        /// without constructor parameters
        /// </summary>
        /// <param name="typename">the name of the object type with its namespace</param>
        /// <returns>the object instance or null</returns>
        public object GetObject(string typename) 
        {
            return GetObject(typename, null);

        } //end method GetObject

        /// <summary>
        /// Gives this object an unlimited lease so a cached proxy stays usable while the domain lives.
        /// </summary>
        /// <returns>null for an unlimited lease</returns>
        public override object InitializeLifetimeService()
        {
            return null;

        } //end method InitializeLifetimeService

    } //end class AssemblyLoader


} //end namespace SoldaNex.Loader

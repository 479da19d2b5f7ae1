using System;
using System.IO; //for Path
using System.Collections; //for Hashtable and ArrayList


namespace SoldaNex.Loader
{
	/// <summary>
	/// DynamicLoader loads assemblies into their own application domains through
	/// an AssemblyLoader, creates objects from them, reads their embedded resources
	/// and unloads the domains again.
	/// </summary>
	public class DynamicLoader : IDisposable
	{
        /// <summary>
        /// hashtable to keep track of the domains
        /// </summary>
        protected Hashtable domains = new Hashtable();
        /// <summary>
        /// hashtable to keep track of the loaders
        /// </summary>
        protected Hashtable loaders = new Hashtable();

		/// <summary>
        /// DynamicLoader Constructor 
		/// </summary>
		public DynamicLoader() 
		{
            
		}

        /// <summary>
        /// This private method loads an assembly from the application directory
        /// into its own application domain. It only loads the assembly once, since AppDomains are
        /// resource expensive to create.
        /// </summary>
        /// <param name="dllName">the relative name of the assembly from the current directory</param>
        /// <returns>the AssemblyLoader component</returns>
        AssemblyLoader LoadAssembly(string dllName)
        {
            // Stays null when nothing is cached for this name; a null result is what starts a new
            // domain.
            AssemblyLoader loader = null;
            //See if the AssemnblyLoader component of this instance has been instantiated
            try
            {
                // Hashtable returns null for a missing key rather than throwing, so a first call
                // falls through to the load below.
                loader = (AssemblyLoader) loaders[dllName];

            }
            catch(Exception)

            {
                //just pass this exception and proceed to instantiate AssemblyLoader
            } //end try-catch

            // only load the assembly one
            if (loader == null)
            {
                //Create an application domain setup object that will be used to 
                //create the recompilation domain.
                AppDomainSetup setup = new AppDomainSetup();
                // The domain reads copies of the assemblies, so the files on disk are not held
                // locked while the domain is alive.
                setup.ShadowCopyFiles = "true";
                              
                // A domain left from an earlier failed load of this name is released first.
                Unload(dllName);
                //Create an application domain (recompilation domain)
                AppDomain domain = AppDomain.CreateDomain(dllName, null, setup);
                // The domain is recorded before the loader is created, so Unload can find and
                // release it by name even if creation below fails.
                domains.Add(dllName, domain);
                //Specify the binding flags and arguments
                System.Reflection.BindingFlags flags  =
					System.Reflection.BindingFlags.CreateInstance |
					System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.Public;

                // Any failure here is reported as AssemblyLoadFailureException and the original
                // exception is not passed on.
                try
                {
                    // The loader assembly and the requested assembly are both expected next to
                    // this executing assembly, not relative to the current directory.
                    string dir =  Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().Location );
                    string loaderPath = Path.Combine(dir, "SoldaNex.Loader.dll");

                    //Create an instance of the AssemblyLoader in the recompilation domain
                    object[] ctor_args = new object[1];
                    ctor_args[0] = Path.Combine(dir, dllName);
                    // The AssemblyLoader is built inside the new domain and only a proxy comes
                    // back, so the loaded assembly stays in that domain and unloads with it.
                    loader = (AssemblyLoader)domain.CreateInstanceFromAndUnwrap(loaderPath,
                        "SoldaNex.Loader.AssemblyLoader",
                        true,
                        flags,
                        null,
                        ctor_args,
                        null,
                        null,
                        null);
                }
                catch(Exception )
                {
                    throw new AssemblyLoadFailureException();
                }

                //Make sure there is an actively loaded assembly in AssemblyLoader
                if (loader != null)
                {
                    // The cache lookup above found nothing for this name, so a duplicate key here
                    // is unexpected and is reported as an error.
                    if (!loaders.ContainsKey(dllName))
                    {
                        loaders.Add(dllName, loader);
                    }
                    else
                    {
                        throw new AssemblyAlreadyLoadedException();
                    } //end if-else
                }
                else
                {
                    // A null proxy means nothing usable was created; no assembly is considered
                    // loaded for this name.
                    throw new AssemblyNotLoadedException();
                } //end if-else

            } //end if 
     
            // Later calls with the same name reuse this proxy and domain until Unload removes
            // them.
            return loader;

        } //end method LoadAssembly
	
		/// <summary>
		/// Retrieves the text of an embedded resource file that is contained in the
		/// assembly.
		/// </summary>
		/// <param name="dllName">the relative name of the assembly</param>
		/// <param name="resname">the name of the embedded resource</param>
		/// <param name="assem_ver">receives the version of the assembly</param>
		/// <returns>the text retrieved</returns>
		public string GetResFileText(string dllName, string resname, out string assem_ver)
		{
            // Callers get empty strings, not null, when no loader is available.
            assem_ver = "";
            AssemblyLoader loader = LoadAssembly(dllName);

            string strResText = "";
            if ( loader !=  null )
            {
                assem_ver = loader.GetAssemblyVersion();
                // An empty string is returned when the resource name is not found.
                strResText  = loader.GetManifestResFileText(resname);  
            }
            
            return strResText;            
		} //end method GetResFileText

		/// <summary>
		/// This method creates an instance of a type in the given assembly
		/// using the given constructor arguments
		/// </summary>
		/// <param name="dllName">the relative name of the assembly</param>
        /// <param name="typeName">Form the executing assembly the type must be include: "MyNamespace.MyConfigManager, MyAssemblyName"</param>
		/// <param name="constructorParms">the constructor arguments or null if there are none</param>
		/// <returns>the object referene or null</returns>
        public object GetObject(string dllName, string typeName, object[] constructorParms)
        {
            AssemblyLoader loader = LoadAssembly(dllName);    
            object obj = null;
            //Invoke a method of the instance in the other AppDomain.
            if (loader != null)
            {
                obj = loader.GetObject(typeName, constructorParms);
                // The loader reports failures by returning exception objects instead of throwing
                // across the domain boundary; they are turned into real exceptions here.
                if ( obj != null && obj is AssemblyNotLoadedException )
                {
                    throw new AssemblyNotLoadedException();
                }
                else if ( obj == null || obj is ObjectLoadFailureException )
                {

                    string msg = "Object could not be loaded. Check that type name " 
                        + typeName + " and constructor parameters are correct. Ensure that type name "
                        + typeName + " exists in the assembly " + dllName + ".";
                    // A null result counts as failure too, so this method never returns null when
                    // a loader exists.
                    throw new ObjectLoadFailureException(msg);
                } //end if-else-if

            }
            return obj;         

        } //end method GetObject

        /// <summary>
        /// Unload the application domaind
        /// </summary>
        /// <param name="dllName">the key used tot retrieve the domain</param>
        public void Unload(string dllName)
        {
            // Names that were never loaded or were already unloaded are ignored, so calling this
            // twice is harmless.
            if (domains.ContainsKey(dllName) )
            {
                AppDomain domain = (AppDomain)domains[dllName];
                // The domain is unloaded first and only then dropped from both tables, so an
                // unload failure keeps the entries for a later attempt.
                AppDomain.Unload(domain);
                domains.Remove(dllName);
                loaders.Remove(dllName);
            } //end if

        } //end method Unload

        /// <summary>
        /// Destructor
        /// </summary>
		~DynamicLoader()  
		{
			// Do not re-create Dispose clean-up code here.
			// Calling Dispose(false) is optimal in terms of
			// readability and maintainability.
			dispose(false);
		} //end method Destructor

        /// <summary>
        /// Dispose member 
        /// </summary>
        public void Dispose()
        {
            // Nothing here suppresses finalization, so the finalizer will still run later and call
            // dispose(false), which does nothing.
            dispose(true);
        }

        /// <summary>
        /// Dispose function
        /// </summary>
        /// <param name="disposing"></param>
        private void dispose(bool disposing)
        {
            // Only an explicit Dispose releases domains; the finalizer path does not touch the
            // tables, which may already be finalized.
            if (disposing)
            {
                loaders.Clear();
                // The keys are copied first because Unload removes entries from domains while the
                // loop runs.
                foreach (object key in new ArrayList(domains.Keys))
                {
                    string dllName = key.ToString();
                    Unload(dllName);
                }
                domains.Clear();
            } //end if

        } //end method Dispose

	} //end class DynamicLoader

} //end namespace SoldaNex.Loader

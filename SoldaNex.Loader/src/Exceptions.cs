using System;
using System.Runtime.Serialization;

namespace SoldaNex.Loader
{
	/// <summary>
	/// Thrown when an assembly creation fails
	/// </summary>
	[Serializable]
	public class AssemblyNotLoadedException : Exception
	{
		/// <summary>
		/// Default Constructor
		/// </summary>
		public AssemblyNotLoadedException() : base()
		{
		} //end default constructor

		// returned by AssemblyLoader across the domain boundary
		protected AssemblyNotLoadedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	} //end class AssemblyNotLoadedException

    /// <summary>
    /// Thrown when creating the assembly loader in its application domain fails
    /// </summary>
	public class AssemblyLoadFailureException : Exception
	{
        /// <summary>
        /// Default Constructor
        /// </summary>
		public AssemblyLoadFailureException() : base()
		{
		} //end default constructor
	} //end class AssemblyLoadFailureException

    /// <summary>
    /// Thrown when a new instance of an object can't be created
    /// </summary>
	[Serializable]
	public class ObjectLoadFailureException : Exception
	{
        /// <summary>
        /// Constructor with one parameter
        /// </summary>
        /// <param name="msg"></param>
        public ObjectLoadFailureException(string msg) : base(msg)
        {
        } //end overloaded constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
		public ObjectLoadFailureException() : base()
		{
		} //end default constructor

		// returned by AssemblyLoader across the domain boundary
		protected ObjectLoadFailureException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	} //end class ObjectLoadFailureException

    /// <summary>
    /// Trown when an attempt is made to create more than one instance of a single assemlby in the
    /// same application domain.
    /// </summary>
	public class AssemblyAlreadyLoadedException : Exception
	{
        /// <summary>
        /// Default Contructor 
        /// </summary>
		public AssemblyAlreadyLoadedException() : base()
		{
		} //end default constructor
	} //end class AssemblyAlreadyLoadedException

} //end namespace SoldaNex.Loader

namespace SoldaNex.MainApp
{
	/// <summary>
	/// Summary description for TagType.
	/// </summary>
	class TagType
	{
		/// <summary>
		/// Holds no members or behaviour of its own.
		/// </summary>
		public TagType()
		{ 
		}
	}

}

namespace Resources
{
	/// <summary>
	/// Summary description for RESOURCES.
	/// </summary>
	public partial class RESOURCES
	{
		public partial class MAIN_PANEL
		{
			public partial class MAIN_FORM
			{
				/// <summary>
				/// Empty constructor; the class declares no fields that need setting up.
				/// </summary>
				public MAIN_FORM() {}

			}
		}
	}
}

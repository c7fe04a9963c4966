namespace Model
{
	//De soerelaterede ændringstyper.
	public enum SOW_EVENT
	{
		/// <summary>
		/// NO_EVENT is 0, so it is the default of an unset SOW_EVENT.
		/// </summary>
		NO_EVENT = 0,
		INSERT = 1,
		UPDATE = 2,
		DELETE = 3
	}
}	

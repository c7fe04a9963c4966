namespace Model
{
	//Det er muligt at fortryde ændringer, som ikke er gemt.
	//Undo Scenariet angiver, hvilke konkrete ændringer der skal fortrydes.
	public enum UNDO_SCENARIO
	{
		UNDO_ALL = 0,
		UNDO_SINGLE_PEN = 1,
		UNDO_SINGLE_SOW = 2
	}

	//Fejlsituationer vedrørende logUploadControl.
	public enum ERROR_TYPE
	{
		/// <summary>
		/// Explicit values keep each member's number fixed if members are added or reordered.
		/// </summary>
		OBJECT_RESET_FAILURE = 0,
		MAIN_CATCH_INVOKED = 1,
		MODIFICATION_CHECK_FAILED = 2  
	}
};

namespace CustomerManager
{
	/// <summary>
	/// Which node of the furigana tree a search is filtered by.
	/// </summary>
	public enum HiraganaType
	{
		All,
		Gyou,
		Child
	}

	public enum TableType
	{
		Sutatus,
		Taiousya
	}

	public enum TableEditType
	{
		New,
		Edit,
		Delete
	}

	public enum SyukeiType
	{
		Old,
		Post,
		Date,
		Kaisuu
	}

	public enum PrintKindType
	{
		ALL,
		TAKU10,
		TAKU12
	}
}

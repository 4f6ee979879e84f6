/// <summary>
/// Five stages in declared order, with Initialized as the zero value and Finished as the last.
/// </summary>
public enum TYPE_STATUS
{
	Initialized,
	DownloadingJson,
	DownloadingJson_Done,
	ParsingJson,
	Finished
}

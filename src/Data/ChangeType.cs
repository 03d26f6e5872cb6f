namespace Alrato.Data
{
	/// <summary>
	/// Kind of change an event reports for a data object.
	/// </summary>
	public enum ChangeType
	{
		Create,
		Change,
		Delete
	}

	public delegate void BatchEventsHandler(BatchEventsArgs e);

	public delegate void CancelableChangeEventHandler(CancelableAutoChangeEventArgs e);
}

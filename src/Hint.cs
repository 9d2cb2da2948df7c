public class Hint
{
	/// <summary>
	/// Given when there is no hint to show.
	/// </summary>
	public static readonly Hint ErrorHint = new Hint(0, string.Empty);

	public int index;
	public string text;

	public Hint(int index, string text)
	{
		this.index = index;
		this.text = text;
	}
}

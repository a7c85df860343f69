namespace TaldeDex
{
	/// <summary>
	/// Chooses the graphics variant of the resources to load, e.g. "hd" or "sd-pvr".
	/// </summary>
	public interface IQualitySelector
	{
		string GetGraphicsVariant();
	}
}

namespace NetworkAssetManager.DataAcccess
{
	/// <summary>
	/// The entity store the program uses: saves the items a scan collects and loads them back.
	/// </summary>
	public class EntityDb : EntityBaseDb
	{
	}
}

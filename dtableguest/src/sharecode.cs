namespace dtableguest
{
	/// <summary>
	/// 留言本使用的sharecode，功能都在DTable_App.sharecode中，连接串来自本应用的web.config。
	/// </summary>
	public class sharecode : DTable_App.sharecode
	{
	}
}

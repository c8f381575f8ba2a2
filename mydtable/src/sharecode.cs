namespace mydtable
{
	/// <summary>
	/// 本应用使用的sharecode，功能都在DTable_App.sharecode中，连接串来自本应用的web.config。
	/// </summary>
	public class sharecode : DTable_App.sharecode
	{
	}
}

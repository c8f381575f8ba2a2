namespace DTable_App.DTable_Test
{
	/// <summary>
	/// 示例页面使用的sharecode，功能都在DTable_App.sharecode中。
	/// </summary>
	public class sharecode : DTable_App.sharecode
	{
	}
}

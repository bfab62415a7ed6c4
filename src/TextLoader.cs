using System.Text;

/// <summary>
/// Loads a file's bytes as UTF-8 text into data; a byte-order mark is dropped.
/// </summary>
public class TextLoader : BaseLoader
{
	protected string data;

	protected override bool loadData(byte[] data)
	{
		if (data == null || data.Length == 0)
		{
			return false;
		}
		int bom = (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) ? 3 : 0;
		this.data = Encoding.UTF8.GetString(data, bom, data.Length - bom);
		return true;
	}
}

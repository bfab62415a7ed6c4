/*
 * Parses comma-separated text into rows of string fields and reads cells by row and by header name
 * or column index. loadData splits the inherited data text line by line, and row 0 is the header
 * that getcol searches. When the column name is unknown, the row or column is past the end, or a
 * numeric cell is empty, the getters return an empty string or 0 instead of throwing.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;
public class CSV : TextLoader {
	public List<string[]> m_ArrayData;

	public int length;

	public CSV()
	{
		m_ArrayData = new List<string[]>();
	}

	/// <summary>
	/// Returns the index of the first header cell equal to name, or -1 when none matches.
	/// </summary>
	public int getcol( string name)
	{
		int col = -1;
		if(m_ArrayData[0] != null)
		{
			for(int i=0;i<m_ArrayData[0].Length;i++)
			{
				if(m_ArrayData[0][i] == name)
				{
					col = i;
					break;
				}
			}
		}
		return col;
	}

	public int getCount()
	{		
		return m_ArrayData.Count;
	}
	public string getString(int row,string name)
	{
		int col = 1;
		col = getcol(name);
		if(col == -1)
		{
			return string.Empty;
		}

		if(row >= m_ArrayData.Count)
		{
			return string.Empty;
		}

		if(col >= m_ArrayData[row].Length)
		{
			return string.Empty;
		}

		return m_ArrayData[row][col];
	}	

	public string getString(int row,int col)
	{

		if(row >= m_ArrayData.Count)
		{
			return string.Empty;
		}
		
		if(col >= m_ArrayData[row].Length)
		{
			return string.Empty;
		}
		
		return m_ArrayData[row][col];
	}

	/// <summary>
	/// When name is left as "NULL", column 1 is read instead of a looked-up column.
	/// </summary>
	public int getInt(int row,string name="NULL")
	{
		int col = 1;
		if(name != "NULL")
		{
			col = getcol (name);
		}
		else
		{
			col = 1;
		}

		if(col == -1)
		{
			return 0;
		}
		
		if(row >= m_ArrayData.Count)
		{
			return 0;
		}
		
		if(col >= m_ArrayData[row].Length)
		{
			return 0;
		}

		if(m_ArrayData[row][col].Length <= 0)
		{
			return 0;
		}
		
		return int.Parse(m_ArrayData[row][col]);
	}


	public float getFloat(int row,string name)
	{
		int col = 1;
		col = getcol(name);
		if(col == -1)
		{
			return 0;
		}
		
		if(row >= m_ArrayData.Count)
		{
			return 0;
		}
		
		if(col >= m_ArrayData[row].Length)
		{
			return 0;
		}
		
		if(m_ArrayData[row][col].Length <= 0)
		{
			return 0;
		}

		// The invariant culture is passed, so the decimal and group separators do not depend on the
		// device's current culture.
		double value = double.Parse(m_ArrayData[row][col], NumberStyles.Number, CultureInfo.InvariantCulture);
		
		return (float)(value);
	}

	public int getInt(int row,int col)
	{
		if(row >= m_ArrayData.Count)
		{
			return 0;
		}
		
		if(col >= m_ArrayData[row].Length)
		{
			return 0;
		}
		
		if(m_ArrayData[row][col].Length <= 0)
		{
			return 0;
		}
		
		return int.Parse(m_ArrayData[row][col]);
	}

	public bool loadDataPublic(byte[] data)
	{
		return loadData(data);
	}

	protected override bool loadData(byte[] data)
	{
		if(!base.loadData(data))
		{
			return false;
		}		

		m_ArrayData.Clear();
		StringReader sr = new StringReader(this.data);
		string line;
		while((line = sr.ReadLine())!=null)
		{
			// Split has no quote handling, so "a,,b" yields three fields with an empty middle one,
			// and a comma inside a value starts a new field.
			m_ArrayData.Add(line.Split(new char[] {','}));
		}
		// length counts data rows only, leaving out the header row.
		length = m_ArrayData.Count-1;
		sr.Close();
		sr.Dispose();
		sr = null;
		return true;
	}
}

/*
 * Holds an index, image name and value for one reusable cell.
 */
using UnityEngine;


public class ItemCellData : IReuseCellData
{
	public int m_Index;
    public string ImgName;
    public string Value;

	public int Index
	{
		get { return m_Index; }
		set { m_Index = value; }
	}
}

// Small working replacement of the UIReuseGrid add-on for NGUI: the grid keeps its data list and
// one live cell per entry, copied from its cell prefab and filled through UpdateData.
using System.Collections.Generic;
using UnityEngine;

public interface IReuseCellData
{
	int Index { get; set; }
}

public class UIReuseScrollViewCell : MonoBehaviour
{
	public virtual void UpdateData(IReuseCellData CellData)
	{
	}
}

public class UIReuseGrid : MonoBehaviour
{
	public GameObject cellPrefab;
	public float cellHeight = 40f;

	List<IReuseCellData> _datas = new List<IReuseCellData>();
	List<UIReuseScrollViewCell> _cells = new List<UIReuseScrollViewCell>();

	public int MaxCellData
	{
		get { return _datas.Count; }
	}

	public IReuseCellData GetCellData(int _index)
	{
		return _index < _datas.Count ? _datas[_index] : null;
	}

	public void AddItem(IReuseCellData _data, bool _refresh)
	{
		_datas.Add(_data);
		if (_refresh) UpdateAllCellData();
	}

	public void RemoveItem(IReuseCellData _data, bool _refresh)
	{
		_datas.Remove(_data);
		if (_refresh) UpdateAllCellData();
	}

	public void ClearItem(bool _refresh)
	{
		_datas.Clear();
		if (_refresh) UpdateAllCellData();
	}

	// 데이터 수만큼 셀을 맞추고 각 셀에 데이터를 넣는다
	public void UpdateAllCellData()
	{
		while (_cells.Count > _datas.Count)
		{
			Destroy(_cells[_cells.Count - 1].gameObject);
			_cells.RemoveAt(_cells.Count - 1);
		}
		while (_cells.Count < _datas.Count)
		{
			GameObject _cell = Instantiate(cellPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			_cell.transform.parent = transform;
			_cell.transform.localScale = Vector3.one;
			_cell.transform.localPosition = new Vector3(0f, -_cells.Count * cellHeight, 0f);
			_cells.Add(_cell.GetComponent<UIReuseScrollViewCell>());
		}
		for (int _i = 0; _i < _datas.Count; _i++)
		{
			_cells[_i].UpdateData(_datas[_i]);
		}
	}
}

using UnityEngine;
using LitJson;

public class CsSetDataCell : UIReuseScrollViewCell
{
	public UILabel _GradeLB;
	public UILabel label;			// 이미지 네임
	
	// scrollView 생성시 각각 객체 이름을 다르게 UpdateData 정의
	public override void UpdateData(IReuseCellData CellData)
	{
		ItemCellData ItemCell = CellData as ItemCellData;
		// Data of any other type is ignored and the cell keeps its old text.
		if(ItemCell == null)
			return;
		// Index starts at zero; the grade shown starts at 1.
		_GradeLB.text = string.Format("{0}", ItemCell.Index + 1);
		label.text = string.Format("{0}", ItemCell.ImgName);
	}
}

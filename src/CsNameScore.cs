// 전문 구성 자료

// 순위 표시용 이름, 점수 자료
public class CsNameScore {
	public string mi_name { get; set; } 
	public int gi_score { get; set; }

	// 텍스트 표시용으로 리턴 : 스트링 포맷 설정
	public string ToString () {
		// Right-aligns the name in 20 characters and the score, with group separators, in 10.
		return string.Format ("{0,20:G0}       {1,10:N0}", mi_name, gi_score);
	}
}

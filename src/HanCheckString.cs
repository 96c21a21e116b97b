/// <summary>
/// Reports whether a string contains any code point that falls in a static list of inclusive
/// ranges. HasInvalidatedCharacters first calls Init, which adds five fixed ranges once, then tests
/// each code point against every stored range; the list and the init flag are static and shared by
/// all callers.
/// </summary>
public class HanCheckString {
	public static readonly int CL = 13;
	public static readonly int LF = 10;
	public static readonly int TAB = 9;
	
	/// <summary>
	/// Shared by every caller; AddInvalidateDataRange appends to it and nothing removes duplicates.
	/// </summary>
	private static System.Collections.Generic.List<CharactorValidateRangeData> _charactorInvalidateRangeDataList = new System.Collections.Generic.List<CharactorValidateRangeData>();
	
	public class CharactorValidateRangeData{
		public int min;
		public int max;
		public CharactorValidateRangeData(int min,int max){
			this.min = min;
			this.max = max;
		}
	}
	
	public static bool init = false;
	
	public static void Init()
	{
		if(false == init)
		{
			AddInvalidateDataRange(44032,55215);
			AddInvalidateDataRange(4352,4607);
			AddInvalidateDataRange(12592,12687);
			AddInvalidateDataRange(43360,43391);
			AddInvalidateDataRange(55216,55295);
			init = true;
		}
	}
	
	public static void AddInvalidateDataRange(int min,int max){
		_charactorInvalidateRangeDataList.Add(new CharactorValidateRangeData(min,max));
	}
	
	/// <summary>
	/// Leaves init set, so after clearing, Init adds nothing and checks find no ranges until some
	/// are added again.
	/// </summary>
	public static void ClearInvalidateData(){
		_charactorInvalidateRangeDataList.Clear ();
	}
	
	public static bool HasInvalidatedCharacters(string str){
		Init();
		for(int i = 0; i < str.Length; i++){
			// A surrogate pair is joined into one code point and i++ skips its low half, so a
			// two-unit pair is tested once.
			if( char.IsSurrogatePair (str,i)){
				int charValue = char.ConvertToUtf32 (str,i);
				i++;
				if( HasInvalidateCharacter(charValue)){
					return true;
				}
			}else{
				if( HasInvalidateCharacter(str[i])){
					return true;
				}
			}
		}
		return false;
	}
	
	private static bool HasInvalidateCharacter(int charNum){
		for(int i = 0 ; i < _charactorInvalidateRangeDataList.Count ; i++ ){
			// Both bounds are inclusive, so a value equal to min or max matches.
			if( charNum >= _charactorInvalidateRangeDataList[i].min && charNum <= _charactorInvalidateRangeDataList[i].max){
				return true;
			}
		}
		return false;
	}
	
}

using UnityEngine;
using PRIDALIN;

public class ArrySplit : MonoBehaviour {
	public string[]	Arry;
	public string single=string.Empty;
	int	cnt;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(InputX.GetKeyDown(KeyCode.Alpha2))
		{
			cnt++;
			// Each Alpha2 press appends "Test<n>X". Splitting on 'X' leaves an empty last entry,
			// e.g. ["Test1", ""].
			single=single+ "Test"+cnt+"X";
			print("->"+single);
			Arry=single.Split(new char[]{'X'});
		}
	}
}

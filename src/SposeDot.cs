using UnityEngine;

/// <summary>
/// Per-GPS-dot record; count is the number of items sharing the dot and sets each item's slot
/// offset.
/// </summary>
public class SposeDot {
	
	public Vector3 dotPosinion;
	
	public int[] Indis = new int[5];
	
	public int count ;

	public SposeDot() {
		for(int i=0;i<Indis.Length;i++)
		{
			Indis[i]= 0;
			
		}
		
		count = 0;
		dotPosinion = Vector3.zero;
	}
	
	public int GetIndis()
	{
		// A draw that is already in Indis returns 0; otherwise it is written into the first slot still
		// holding 0.
		int iA = Random.Range (0, 5);
		for (int i=0;i<Indis.Length;i++) {
			if(iA == Indis[i])
			{
				return 0;
			}	
		}
		
		for (int i=0;i<Indis.Length;i++) {
			if(Indis[i]== 0)
			{
				Indis[i]= iA;
				break;
			}
			
		}
		return iA;
	}
	
}

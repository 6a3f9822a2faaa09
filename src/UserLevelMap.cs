/*
 * Holds a static 26 by 26 integer grid that is zero by default, apart from cells preset to 5 in
 * rows 23 to 25; SetValueMatrix overwrites one cell.
 */
using UnityEngine;
public class UserLevelMap
{
	public static int[,] userMap=new int[26,26]; 
	static UserLevelMap()
	{
		userMap[23,11]=5;userMap[23,12]=5;userMap[23,13]=5;userMap[23,14]=5;
										  userMap[24,11]=5;				   userMap[24,14]=5;
										  userMap[25,11]=5;				   userMap[25,14]=5;
	}
	public static void SetValueMatrix(int a,int b,int value)
	{
		userMap[a,b]=value;
	}
}

/*
 * Lazily created plain singleton with helpers. One sets the sorting layer of particle renderers;
 * the others convert between a 26x26 int matrix, flat int arrays and comma-separated strings.
 */
using UnityEngine;
using System;

public class Singleton {
	private static Singleton singleton;

	public static Singleton Instance() {
		if (singleton == null) {
			singleton = new Singleton();
		}
		return singleton;
	}

	//SortLayer Particle System
	public void SortLayerParticles(GameObject objParticles, string layerName, int zOrder) {
		// Only children that have their own renderer have their subtree updated; the renderer on
		// objParticles itself is left alone.
		foreach(Transform child in objParticles.transform) {
			if (child.renderer) {
				Renderer[] childeren = child.GetComponentsInChildren<Renderer>();
				if (childeren != null) {
					foreach(Renderer r in childeren) {
						r.sortingLayerName = layerName;
						r.sortingOrder = zOrder;
					}
				}
			}
		}
	}

	//Matrix convert!!!

	public int[] ConvertMatrixToArray(int[,] matrix) {
		int cnt = 0;
		int[] arr = new int[26*26];
		// i and j run from -13 to 12, offset by 13, giving row-major order over indexes 0..25; the
		// matrix must be at least 26x26.
		for (int i = -13; i < 13 ; i++ ) {
			for (int j = -13; j < 13; j++) {
				arr[cnt++] = matrix[i+13,j+13];
			}
		}
		
		return arr;
	}
	
	//convert string to int array
	public int[] ConverStringToIntArray(string arrString) {
		// Entries that fail to parse stay 0: "1,,3" becomes [1, 0, 3].
		string[] s = arrString.Split(',');
		int[] arr = new int[s.Length];
		for (int i = 0; i < arr.Length; i++) {
			int val;
			if (Int32.TryParse(s[i], out val)) {
				arr[i] = val;
			}
		}
		return arr;
	}
	
	//convert int array to int matrix
	public Int32[,] ConvertMatrix(int[] arr, int m, int n) {
		// Fills column by column: index i goes to row i%m, column i/m, so with m = 2, arr[3] lands
		// at [1, 1]. ConvertMatrixToArray reads row by row.
		int[,] matrix = new int[m,n];
		
		for(int i = 0; i < arr.Length;i++ ){
			matrix[i%m,i/m] = arr[i];
		}
		return matrix;
	}
	
	//convert int matrix to string
	public string ConverIntMatrixToString(Int32[,] arr) {
		string marix = string.Join(",", Array.ConvertAll(ConvertMatrixToArray(arr), v => v.ToString()));
		
		return marix;
	}
}

/*
 * Holds one level as a grid of item ids plus a background name, and defaults to an empty 8 by 8
 * Sky level.
 */
using UnityEngine;

[System.Serializable]
public class LevelData : ScriptableObject
{
	/// <summary>
	/// Row-major layout: the cell at column x, row y is at index x + y * m_width, and 0 means
	/// empty.
	/// </summary>
	public int[] m_data;
	public int m_width;
	public int m_height;
	public string m_background;

	public LevelData()
	{
		m_width = 8;
		m_height = 8;
		m_background = "Sky";
		m_data = new int[m_width * m_height];

		for (int i = 0; i < m_data.Length; i++)
		{
			m_data[i] = 0;
		}
	}
}

/*
 * Same fields as LevelData, used as the JSON shape that JsonUtility reads and writes in save
 * files.
 */
using UnityEngine;

[System.Serializable]
public class LevelDataSerialize
{
    public int[] m_data;
    public int m_width;
    public int m_height;
    public string m_background;
}

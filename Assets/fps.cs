/*
 * Shows the frame rate in di, averaged over windows of about half a second; it reads 0 until the
 * first window ends.
 */
using UnityEngine;


[System.Serializable]
public class fps : MonoBehaviour
{
    public GUIText di;
	public int m_frameCounter = 0;
	public float m_timeCounter = 0;
	public float m_lastFramerate = 0;
	public float m_refreshTime = 0;
	public string apiv = "";
	
	public virtual void Start()
	{
		m_frameCounter = 0;
		m_timeCounter = 0;
		m_lastFramerate = 0;
		m_refreshTime = 0.5f;
	}
	
	public virtual void Update()
	{
		if( m_timeCounter < m_refreshTime )
		{
			m_timeCounter += Time.deltaTime;
			m_frameCounter++;
		}
		else
		{
			// For example, 30 frames over 0.52 seconds gives about 57.7; the frame that does this
			// division adds neither time nor a count.
			m_lastFramerate = m_frameCounter/m_timeCounter;
			m_frameCounter = 0;
			m_timeCounter = 0.0f;
		}
		di.text = string.Empty + m_lastFramerate;
	}
	
	public virtual void Main()
	{
	}
}

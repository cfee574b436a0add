using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace Fundamentals
{
/// <summary> Class that gradually (using Lerp and Time) changes a value from start to end. </summary>
public class Progressor : MonoBehaviour
{
	#region Fields

	/// <summary> Value at which component starts progress. It will be current value if it's first run and process is disabled or ends. </summary>
	public float startValue;

	/// <summary> Current value of the process, moving between startValue and endValue. </summary>
	public float progress;

	/// <summary> Value at which component ends progress. Final value. </summary>
	public float endValue;

	/// <summary> Time for which value will change from start to end. </summary>
	public float time;
	public UnityEvent onStartEvent = new UnityEvent();
	public FloatEvent onProgressEvent = new FloatEvent();
	public UnityEvent onCompleteEvent = new UnityEvent();
	/// <summary> Frequency of progress updates in seconds. </summary>
	public float updateFrequency = 0.2f;
	private Coroutine m_process;
	private float m_endTime;
	private float m_startProgress;
	private float m_localProgress;

	#endregion Fields

	#region Methods

	/// <summary> Runs process on enable. </summary>
	protected void OnEnable()
	{
		// Enabling always resets to startValue and runs forward toward endValue.
		progress = startValue;
		RestartProcess();
	}

	/// <summary> Runs process on disable. </summary>
	protected void OnDisable()
	{
		// When only the component is disabled but the object stays active, the process runs
		// backward toward startValue.
		if (gameObject.activeInHierarchy)
			RestartProcess();
	}

	private IEnumerator Processing()
	{
		onStartEvent.Invoke();
		m_endTime = Time.time + time;
		// Where progress already sits at endValue, a forward run restarts from startValue;
		// otherwise the run continues from the current value.
		if (progress == endValue)
			m_startProgress = enabled ? startValue : progress;
		else
			m_startProgress = progress;
		onProgressEvent.Invoke(progress);
		while (m_endTime > Time.time)
		{
			// Fraction of the time elapsed, 0 to 1; e.g. time 2 with 0.5 s left gives 0.75.
			m_localProgress = 1 - (m_endTime - Time.time) / time;
			progress = Mathf.Lerp(m_startProgress, enabled ? endValue : startValue, m_localProgress);
			onProgressEvent.Invoke(progress);
			// Updates are throttled to updateFrequency, so the final step is set explicitly after
			// the loop.
			yield return new WaitForSeconds(updateFrequency);
		}
		progress = enabled ? endValue : startValue;
		onProgressEvent.Invoke(progress);
		m_process = null;
		onCompleteEvent.Invoke();
	}

	/// <summary> Restarts current process. </summary>
	private void RestartProcess()
	{
		// Only one coroutine runs at a time; a new start cancels the old one without raising
		// onCompleteEvent.
		if (m_process != null)
			StopCoroutine(m_process);
		m_process = StartCoroutine(Processing());
	}

	#endregion Methods

	#region Nested Types

	/// <summary> Serializable UnityEvent with float parameter. </summary>
	[System.Serializable]
	public class FloatEvent : UnityEvent<float> { }

	#endregion Nested Types
}
}

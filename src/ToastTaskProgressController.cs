/*
 * Queues daily task ids from PlayerManager events and shows them one at a time as floating toasts
 * once the tutorial is done. One coroutine drains the queue, waiting while a toast, a popup or
 * Clawbert speech is on screen; OnDisable stops it and unsubscribes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToastTaskProgressController : MonoBehaviour {
	[SerializeField]
	private FloatingNotifyBehaviour floatingNotifyBehaviour;

	private bool showingAToast = false;

	private Queue<string> tasksToShow = new Queue<string>();

	IEnumerator Start() {
		while (!Singleton<InitializationManager>.Instance.IsReady()) {
			yield return null;
		}

		Singleton<PlayerManager>.Instance.OnCompletedDailyTask += _ShowFloatingNotify;
		Singleton<PlayerManager>.Instance.OnDailyTaskIncreased += _ShowFloatingNotify;
	}

	/// <summary>
	/// Events during the tutorial are dropped, not queued.
	/// </summary>
	private void _ShowFloatingNotify(string taskId) {
		if (!Singleton<PlayerManager>.Instance.IsTutorialDone()) {
			return;
		}

		tasksToShow.Enqueue(taskId);

		// A drain starts only when no toast is up; a drain already running picks up the new id.
		if (!IsToastShowing()) {
			StartCoroutine(ShowFloatingNotify());
		}
	}

	private IEnumerator ShowFloatingNotify() {
		yield return new WaitForSeconds(0.1f);
	
		// Holds off while anything else is on screen; IsToastShowing needs both the flag and the
		// toast object to be active.
		while (IsToastShowing() || Singleton<PopupManager>.Instance.GetOpenPopupsAmount() > 0 || Util.GetClawbertSpeakObject().isClawbertTalking) {
			yield return null;
		}

		// An empty queue ends the run and clears the flag, so the next event starts a new run.
		if (tasksToShow == null || tasksToShow.Count == 0) {
			showingAToast = false;
			yield break;
		}
			
		showingAToast = true;
		string taskId = tasksToShow.Dequeue();
		Task theTask = Singleton<DailyTaskManager>.Instance.GetTaskById(taskId);

		if (theTask != null) {
			floatingNotifyBehaviour.gameObject.SetActive(true);
			floatingNotifyBehaviour.Init(theTask);
		}

		yield return new WaitForSeconds(0.15f);
		// Runs itself again to wait out this toast and show the next id.
		yield return ShowFloatingNotify();
	}

	private bool IsToastShowing() {
		// The flag stays true between toasts, so the toast object going inactive is what ends each
		// one.
		return showingAToast && floatingNotifyBehaviour.gameObject.activeSelf;
	}

	void OnDisable() {
		StopAllCoroutines();

		if (Singleton<PlayerManager>.Instance != null) {
			Singleton<PlayerManager>.Instance.OnCompletedDailyTask -= _ShowFloatingNotify;
			Singleton<PlayerManager>.Instance.OnDailyTaskIncreased -= _ShowFloatingNotify;
		}
	}

}

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mascot's speech bubble. It shows one message for its lifetime; a new message replaces the
/// one on screen and starts its own lifetime. This object stays active (Util finds it by path);
/// only the bubble is shown and hidden.
/// </summary>
public class ClawbertTalkController : MonoBehaviour
{
    [SerializeField]
    private GameObject bubble;

    [SerializeField]
    private Text talkText;

    public bool isClawbertTalking { get; private set; }

    private Coroutine talkCoroutine;

    void Start()
    {
        // A message may already have arrived from another Start.
        if (!isClawbertTalking)
        {
            bubble.SetActive(false);
        }
    }

    public void ClawbertSpeak(string text, float lifetime)
    {
        if (talkCoroutine != null)
        {
            StopCoroutine(talkCoroutine);
        }

        talkText.text = text;
        bubble.SetActive(true);
        isClawbertTalking = true;
        talkCoroutine = StartCoroutine(StopTalking(lifetime));
    }

    IEnumerator StopTalking(float lifetime)
    {
        yield return new WaitForSeconds(lifetime);

        bubble.SetActive(false);
        isClawbertTalking = false;
        talkCoroutine = null;
    }
}

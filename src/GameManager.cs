/*
 * Drives the scene's sequence: Start hides the window's interaction and animation, the character
 * animation and the poem display; StartPlay enables the window; OpenWindow plays its Open trigger
 * and runs delayPlay, which reveals each poem line with its clip on a timer and then hides the
 * display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
    public string[] poems = { "窗\r\n前\r\n明\r\n月\r\n光", "疑\r\n是\r\n地\r\n上\r\n霜", "举\r\n头\r\n望\r\n明\r\n月", "低\r\n头\r\n思\r\n故\r\n乡" };
    /// <summary>
    /// Needs one entry more than poems, since the final entry times the hide; with the 2-second
    /// lead-in, lines show at 4, 8, 15 and 20 seconds after OpenWindow and vanish at 25.
    /// </summary>
    public float[] delayTimes = { 2f, 4f, 7f, 5f, 5f };
    public AudioClip[] aduioPoems;
    public AudioSource audioPlayer;
    public Animator animator_Window;
    public GameObject go_JiaoHu_Window;
    public Animator animator_Libai;
    public Text textPoemText;
    public Image imagePoemBg;

    void Start () {
        animator_Window.enabled = false;
        go_JiaoHu_Window.GetComponent<Collider>().enabled = false;
        animator_Libai.enabled = false;
        textPoemText.enabled = false;
        imagePoemBg.enabled = false;
    }

    public void StartPlay() {
        animator_Window.enabled = true;
        go_JiaoHu_Window.GetComponent<Collider>().enabled = true;
    }

    public void OpenWindow() {
        go_JiaoHu_Window.GetComponent<Collider>().enabled = false;
        animator_Window.SetTrigger("Open");
        StartCoroutine("delayPlay");
    }

    IEnumerator delayPlay() {
        yield return new WaitForSeconds(2);
        animator_Libai.enabled = true;
        textPoemText.text = string.Empty;
        int i = 0;
        for (; i < poems.Length; i++) {
            yield return new WaitForSeconds(delayTimes[i]);
            textPoemText.enabled = true;
            imagePoemBg.enabled = true;
            textPoemText.text = poems[i];     
            audioPlayer.clip = aduioPoems[i];
            audioPlayer.Play();
        }
        yield return new WaitForSeconds(delayTimes[i]);
        textPoemText.enabled = false;
        imagePoemBg.enabled = false;
    }
}

/*
 * Keeps one persistent overlay that fades the screen to black, loads a scene, then fades back in.
 * It draws a full-screen texture in OnGUI, tinted by fadeAlpha, which the TransScene coroutine
 * steps each frame. Callers go through FadeManager.Instance.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

    private Texture2D blackTexture;
    private float fadeAlpha = 0;
    private bool isFading = false;
     
    public void Awake() {
        // A second copy removes only its component; its game object stays.
        if (this != Instance) {
            Destroy(this);
            return;
        }
     
        DontDestroyOnLoad(this.gameObject);
     
        // 黒テクスチャ作成 
        blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
        blackTexture.ReadPixels(new Rect(0, 0, 32, 32), 0, 0, false);
        blackTexture.SetPixel(0, 0, Color.white);
        blackTexture.Apply();
    }
    
    public void OnGUI() {
        if ( !isFading ) {
            return;
        }
     
        // The black colour with fadeAlpha tints the drawn texture.
        GUI.color = new Color(0, 0, 0, fadeAlpha);
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
    }
     
        public void LoadLevel(string scene, float interval) {
        StartCoroutine(TransScene(scene, interval));
    }
     
    private IEnumerator TransScene(string scene, float interval) {
        // だんだん暗く
        isFading = true;
        float time = 0;
        while (time <= interval) {
            // With interval 0.5, at 0.25 s alpha is 0.5.
            fadeAlpha = Mathf.Lerp(0f, 1f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
     
        // The coroutine carries on after the load because DontDestroyOnLoad keeps this object
        // alive.
        Application.LoadLevel(scene);
     
        // だんだん明るく
        time = 0;
        while (time <= interval) {
            fadeAlpha = Mathf.Lerp(1f, 0f, time / interval);
            time += Time.deltaTime;
            yield return 0;
        }
     
        isFading = false;
    }
}

/*
 * Gives each subclass T a static Instance, found with FindObjectOfType and cached. If the scene
 * holds no T, it logs an error and returns null.
 */
using UnityEngine;

/// <summary>
/// シーンに一つだけ存在するゲームオブジェクトにアタッチする場合に利用するスクリプトの基底クラス
/// シーン中にこのScriptを継承したスクリプトがアタッチされたゲームオブジェクトが一つでないならエラーを発生する
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;
    public static T Instance
    {
        get
        {
            // The search reruns whenever the cache reads null, including after the cached object
            // is destroyed.
            if(instance == null)
            {
                // シーン内に存在しないとエラーになる
                instance = (T) FindObjectOfType(typeof(T));
                if(instance == null)
                {
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }

            return instance;
        }
    }
}

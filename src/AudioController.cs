/*
 * Keeps one audio object alive across scene loads; a later copy destroys its own game object in
 * Awake.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
      static AudioController _instance;
      void Awake() {

            

            if (!_instance) {
                  _instance = this;
            
            } else
                  Destroy(gameObject);
            DontDestroyOnLoad(gameObject);
      }
}

using UnityEngine;
using UnityEngine.UI;
public class sensitivity : MonoBehaviour {
    public Slider _sensitivity;
    public float Sens;

    // Use this for initialization
    void Start()
    {
        // The slider starts at the saved sensitivity, 0.5 if none was saved.
        _sensitivity.value = PlayerPrefs.GetFloat("Sensitivity", 1) / 2;
    }

    // Update is called once per frame
    void Update()
    {
        // Slider value 0 to 1 maps to a sensitivity of 0 to 2, e.g. 0.5 gives 1.
        Sens = _sensitivity.value * 2;
        PlayerPrefs.SetFloat("Sensitivity", Sens);
    }
    void OnApplicationQuit()
    {
        PlayerPrefs.SetFloat("Sensitivity", Sens);
        PlayerPrefs.Save();
    }
}

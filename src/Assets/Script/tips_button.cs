using UnityEngine;

public class tips_button : MonoBehaviour
{
    public bool _nextScene = false;

    public bool _clickToNextScene = false;
    public string _clickToNextSceneName = "";
    // Start is called before the first frame update
    void Start()
    {
        
    }
}

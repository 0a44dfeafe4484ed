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
    //點到的提示物件，使用物件時用
    void OnMouseDown()
    {
        GameManager._gameManager.GetComponent<GameManager>()._chooseTips = gameObject;
    }
}

using UnityEngine;
using UnityEngine.UI;

public class SetAchievmentModelData : MonoBehaviour
{
    public Text rink;
    public Text name;
    public Image image;
    public Image online;
    public Text level;
    public Text point;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;

public class ButtonDate : MonoBehaviour
{
    /// <summary>
    /// ButtonIntValue reads -1 until something assigns it; the setter accepts any int.
    /// </summary>
    int _intValue = -1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public int ButtonIntValue
    {
        get
        {
            return _intValue;
        }
        set
        {
            _intValue = value;
        }
    }

    private void OnClick()
    {
        print("ok");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

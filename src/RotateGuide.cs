using UnityEngine;

public class RotateGuide : MonoBehaviour
{
    float rotateSpeed = 110;
    bool disable = false;
    float angle_z = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        RotationProcess();
    }

    public void Reset()
    {
        angle_z = 0;
        transform.localRotation = Quaternion.identity;
    }

    public void RotationProcess()
    {
        if(disable == true)
        {
            return;
        }
        // Turns clockwise at 110 degrees per second; angle_z grows more negative until Reset.
        angle_z -= rotateSpeed * Time.deltaTime;
        transform.eulerAngles = new Vector3(0, 0, angle_z);
    }

    public void SetDisable()
    {
        disable = true;
    }

    public void SetEnable()
    {
        disable = false;
    }
}

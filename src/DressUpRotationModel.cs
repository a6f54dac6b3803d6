using UnityEngine;

public class DressUpRotationModel : MonoBehaviour
{
    public Camera HudCamera;
    public Transform rotationModel;

    float pocetnaRot;
    bool rotirajModel;
    Vector3 pocetnaPozicija;
    string rez2dKamera = string.Empty;

    void Start()
    {
       
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);

            if (!rez2dKamera.Contains("Dugme") && !rez2dKamera.Contains("Duggme"))
            {
                pocetnaPozicija = Input.mousePosition;
                pocetnaRot = rotationModel.eulerAngles.y;
                rotirajModel = true;
            }                   
        }
        else if (Input.GetMouseButtonUp(0))
        {
            rotirajModel = false;
        }

        if (rotirajModel)
        {
            float distance = Vector3.Distance(pocetnaPozicija, Input.mousePosition);
            //setovao sam osetljivost pri kojoj ce se izvrsiti pomeranje, da se ne ponasa jittery
            if (distance < 10.0f)
            {
                return;
            }
            float temp = pocetnaRot - Input.mousePosition.x + pocetnaPozicija.x;            
            rotationModel.localEulerAngles = new Vector3(0, temp, 0);            
        }       
    }
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit wtFCHit;
        Ray wtFCRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(wtFCRay, out wtFCHit, 30))
        {
            return wtFCHit.transform.name;
        }
        return string.Empty;
    }
}

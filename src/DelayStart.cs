/*
 * Runs a start-light countdown driven by GameManager events. VehicleLoaded finds the Car, blocks
 * driving, and shows the red lights and frames. LevelLoaded restarts WaitForStart, which counts
 * down while switching the red lights off one by one, then shows GO! and the green lights and lets
 * the car drive.
 */
using UnityEngine;
using System.Collections;

public class DelayStart : MonoBehaviour
{
    public int timeToStart = 3;
    public exSpriteFont number;
    public GameObject[] GreenLights;
    public GameObject[] RedLights;
    public GameObject[] LightFrames;
    private Color greenCol = new Color(0,1,0);
    private Color redCol = new Color(1,0,0);
    private Car car;

    private void Awake()
    {
        GameManager.Instance.VehicleLoaded += HandleVehicleLoaded;
        GameManager.Instance.LevelLoaded += HandleLevelLoaded;
        number.text = string.Empty;
    }

    void HandleLevelLoaded()
    {
        // Stopping by name first means a repeated LevelLoaded restarts the countdown instead of
        // running a second one alongside it. Stopping by name only works because the coroutine is
        // started by name.
        StopCoroutine("WaitForStart");
        StartCoroutine("WaitForStart");
    }

    void HandleVehicleLoaded()
    {
        car = FindObjectOfType(typeof(Car)) as Car;
        car.CanDrive = false;
        foreach (GameObject I in RedLights)
        {
            I.SetActive(true);
        }
        foreach (GameObject I in GreenLights)
        {
            I.SetActive(false);
        }
        foreach (GameObject I in LightFrames)
        {
            I.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        if (GameManager.Instance)
        {
            GameManager.Instance.VehicleLoaded -= HandleVehicleLoaded;
            GameManager.Instance.LevelLoaded -= HandleLevelLoaded;
        }
    }

    IEnumerator WaitForStart()
    {
        number.topColor = redCol;
        number.botColor = redCol;
        yield return new WaitForSeconds(1);
        // With timeToStart 3, the text shows 3, 2 and 1 a second apart and switches off
        // RedLights[2], then [1], then [0].
        for (int I = timeToStart; I > 0; I--)
        {
            number.text = I.ToString();
            RedLights[I-1].SetActive(false);

            yield return new WaitForSeconds(1);
        }
        number.topColor = greenCol;
        number.botColor = greenCol;
        number.text = "GO!";
        GreenLights[0].SetActive(true);
        GreenLights[1].SetActive(true);
        GreenLights[2].SetActive(true);
        // car is set only in HandleVehicleLoaded, so VehicleLoaded must fire before the countdown
        // reaches this line.
        car.CanDrive = true;
        Debug.Log(car.Drivetrain.gear);
        // GO! and the light frames stay up for one more second before being hidden.
        yield return new WaitForSeconds(1);
        LightFrames[0].SetActive(false);
        LightFrames[1].SetActive(false);
        LightFrames[2].SetActive(false);
        number.text = string.Empty;

    }

}

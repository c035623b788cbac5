/*
 * On start, schedules two push notices 10 and 20 seconds ahead, logs the time from now until 20:00
 * tomorrow and the day after, then loads the GamePlay scene.
 */
using UnityEngine;
using System;

public class StartupManager : MonoBehaviour {

    void Awake() {
    }

    void Start() {
        FelloController controller = GameObject.Find("DornelioController").GetComponent<FelloController>();
        controller.setPushSchedule("test", "test3", 10);
        controller.setPushSchedule("test2", "test4", 20);

        DateTime now = DateTime.Now;
        DateTime tomorrow = now.AddDays(1);
        // Built from tomorrow's date at 20:00, the same time TitleScene uses for its first push.
        DateTime first = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, 20, 0, 0);
        DateTime second = first.AddDays(1);

        TimeSpan firstSpan = first - now;
        TimeSpan secondSpan = second - now;

        Debug.Log("first:" + first);
        Debug.Log("firstSeconds:" + firstSpan.TotalSeconds);
        Debug.Log("second:" + second);
        Debug.Log("secondSeconds:" + secondSpan.TotalSeconds);

        Application.LoadLevel("GamePlay");
    }

    void Update() {
    }
}

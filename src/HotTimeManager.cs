/*
 * Decides which of three daily reward windows is open and unclaimed. IsHotTime checks the local
 * clock shifted by the stored offset, and only when it finds a window is the server time
 * requested; a successful reply updates the offset and reselects the window from the server hour.
 * The callback gets 1 to 3 for a window, or 0 for none or a failed request.
 */
using UnityEngine;
using System;

public class HotTimeManager
{
    private static int IsHotTime()
    {
        // With an offset of two hours, a local time of 9:00 becomes 7:00, inside window 1 unless
        // isHotTime1 is set.
        DateTime calcDate = DateTime.Now - DataClass.Instance.timeDiffToPDT;
        if (calcDate.Hour >= 6 && calcDate.Hour < 8 && !DataClass.Instance.userData.isHotTime1)
        {
            return 1;
        }
        else if (calcDate.Hour >= 13 && calcDate.Hour < 15 && !DataClass.Instance.userData.isHotTime2)
        {
            return 2;
        }
        else if (calcDate.Hour >= 19 && calcDate.Hour < 21 && !DataClass.Instance.userData.isHotTime3)
        {
            return 3;
        }
        else
        {
            return 0;
        }
    }

    public static void CheckHotTime(Action<int> calback)
    {
        if (IsHotTime() > 0)
        {
            RalvarenRestManager.Instance.RequestGetCurrentTime(
                (bool success, DateTime date) =>
                {
                    if (success)
                    {
                        // The offset is stored as local minus server time, so later IsHotTime
                        // calls reproduce the server clock without a request.
                        DataClass.Instance.timeDiffToPDT = DateTime.Now - date;

                        Debug.Log(date.Hour + " => " +
                                DataClass.Instance.userData.isHotTime1 + " , " +
                                DataClass.Instance.userData.isHotTime2 + " , " +
                                DataClass.Instance.userData.isHotTime3);
                        if (date.Hour >= 6 && date.Hour <= 8 && !DataClass.Instance.userData.isHotTime1)
                        {
                            calback(1);
                        }
                        else if (date.Hour >= 13 && date.Hour <= 15 && !DataClass.Instance.userData.isHotTime2)
                        {
                            calback(2);
                        }
                        else if (date.Hour >= 19 && date.Hour <= 21 && !DataClass.Instance.userData.isHotTime3)
                        {
                            calback(3);
                        }
                        else
                        {
                            calback(0);
                        }
                    }
                    else
                    {
                        calback(0);
                    }
                }
            );
        }
        else
        {
            calback(0);
        }
    }
}

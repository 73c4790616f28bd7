/*
 * Wraps a Windows Forms timer that runs a rescan callback on the UI thread at a selectable
 * interval. Each scan stops the timer before it calls the callback, and only Start runs it again,
 * so every tick gives one scan. Setting Enabled to true scans at once but does not start the
 * timer. Exceptions from the callback are kept in Error instead of being thrown.
 */
using System.Windows.Forms;
using System;

public class RescanTimer
{
    public delegate void RescanDelegate();
    private RescanDelegate RescanCallback;


    /// <summary>
    /// A Forms timer raises Tick on the UI thread, so the callback runs there.
    /// </summary>
    public Timer ReScanTimer = new Timer();
    public string Error = string.Empty;

    bool _Enabled;

    public RescanTimer(RescanDelegate prmRescanCallback)
    {
        RescanCallback = prmRescanCallback;

        ReScanTimer.Tick += new EventHandler(ReScanTimerElasped);
        Enabled = false;            
    }

    #region Enabled
    public bool Enabled
    {
        get
        {
            return _Enabled;
        }
        set
        {
            if (_Enabled != value)
            {
                _Enabled = value;

                // Only a change from false to true triggers a scan; setting false neither scans
                // nor stops the timer.
                if (_Enabled)
                {
                    ScanForUnits();
                }
            }
        }
    }
    #endregion

    public void SetScanInterval(byte bytIntervalSetting)
    {
        int iInterval = GetScanInterval(bytIntervalSetting);

        if (ReScanTimer.Enabled)
        {
            ReScanTimer.Stop();
        }

        if (iInterval > 0)
        {
            // Interval is in milliseconds, so setting 3 gives 60 s and 60000 ms.
            ReScanTimer.Interval = 1000 * iInterval; 

            if (!Enabled)
            {
                Enabled = true;
            }
            else
            {
                ScanForUnits();
            }
        }
        else
        {
            Enabled = false;
        }
    }


    private int GetScanInterval(byte bytIntervalSetting)
    {
        switch (bytIntervalSetting)
        {
            case 0:     /* 10 Sec */
                return 10; 
            case 1:     /* 20 Sec */
                return 20;
            case 2:     /* 30 Sec */
                return 30;
            case 3:     /* 60 Sec */
                return 60;
            // Any setting above 3 turns rescanning off.
            default:   /* 0 = Off */
                return 0;

        }
    }


    #region Control

    #region Public 
    public void Scan()
    {
        ScanForUnits();
    }

    public void Start()
    {
        if (Enabled)
        {
            if (!ReScanTimer.Enabled)
            {
                ReScanTimer.Start();
            }
        }
    }


    public void Stop()
    {
        if (ReScanTimer.Enabled)
        {
            ReScanTimer.Stop();
        }
    }

    #endregion

    #region Private
    private void ReScanTimerElasped(object myObject, EventArgs myEventArgs)
    {
        ScanForUnits();
    }

    public void ScanForUnits()
    {
        try
        {
            // The timer is stopped before each scan so a slow callback cannot be re-entered by
            // another tick.
            if (ReScanTimer.Enabled)
            {
                ReScanTimer.Stop();
            }

            if (RescanCallback != null)
            {
                RescanCallback();
            }
        }
        catch (Exception ex)
        {
            // The message is stored, not thrown, and stays there until a later failure replaces
            // it.
            Error = "ReScan:" + ex.Message;
        }
    }
    #endregion

    #endregion
}

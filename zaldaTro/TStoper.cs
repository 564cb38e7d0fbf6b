using System;
using System.Diagnostics;
using System.Threading;

namespace zaldaTro
{
  /// <summary>
  /// Stoper: liczy czas od utworzenia (albo od Zero) i co ok. 50 ms woła podany handler z wątku
  /// w tle, aż do Stop.
  /// </summary>
  public class TStoper
  {
    public delegate void TOnStoperTick();

    const int TickMs = 50;

    Stopwatch FCzas;
    TOnStoperTick FOnTick;
    volatile bool FDziala;

    public TStoper( TOnStoperTick OnTick )
    {
      FOnTick = OnTick;
      FCzas = Stopwatch.StartNew();
      FDziala = true;

      // A background thread, so it does not keep the process alive; Stop does not wait for it,
      // because the handler may be waiting on the UI thread in Invoke.
      Thread watek = new Thread( new ThreadStart(this.Watek) );
      watek.IsBackground = true;
      watek.Start();
    }

    public void Stop()
    {
      FDziala = false;
    }

    public void Zero()
    {
      FCzas.Reset();
      FCzas.Start();
    }

    /// <summary>
    /// Czas zliczony do tej pory jako "HH:MM:SS.mmm", np. "00:01:12.345".
    /// </summary>
    public string PodajBiez()
    {
      TimeSpan ts = FCzas.Elapsed;
      return String.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}",
                 (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds);
    }

    private void Watek()
    {
      while ( FDziala )
      {
        Thread.Sleep( TickMs );
        if ( FDziala )
          FOnTick();
      }
    }
  }
}

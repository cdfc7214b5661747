/*
 * Exposes frames per second as a reactive property built from Unity's per-frame delta time.
 */
using System;
using System.Linq;
using UniRx;

public static class FPSCounter {
  private const int BufferSize = 5;

  public static IReadOnlyReactiveProperty<float> Current {
    get;
    private set;
  }

  static FPSCounter() {
    Current = Observable
      .EveryUpdate()
      .Select(_ => UnityEngine.Time.deltaTime)
      .Buffer(BufferSize, 1)
      .Select(x => 1f / x.Average())
      .ToReadOnlyReactiveProperty();
  }
}

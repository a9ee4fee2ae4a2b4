/*
 * Tracks progress toward a fixed maximum and combines many child trackers into one weighted
 * fraction. ProgressTool clamps each new value into the range zero to maximum, keeps an optional
 * label, and raises ProgressChanged with current divided by maximum after every update.
 * ProgressToolContainer creates child trackers (integer, enum, enum subset or nested container),
 * records each child's size and scale under a new Guid, and subscribes to its ProgressChanged.
 * When a child reports, the container stores that state and raises its own event with the weighted
 * sum of child progress over the weighted sum of sizes, so nested containers pass progress upward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GalreTia.Instrumentation
{
    public class ProgressTool : IProgressTool, IProgressChangedNotifier
    {
        private readonly int _maximum;
        protected readonly ILogger Logger;
        private ResourceInfo _label;
        private int _current;

        public ProgressTool(int maximum, ILogger logger)
        {
            _maximum = maximum;
            Logger = logger;
        }

        /// <inheritdoc />
        public event EventHandler<ProgressState> ProgressChanged;

        /// <summary>
        /// The division is done in double, so current 3 of maximum 4 reports 0.75 rather than an
        /// integer zero.
        /// </summary>
        private void OnProgressChanged()
          => ProgressChanged?.Invoke(this, new ProgressState((double) _current / _maximum, _label));

        /// <inheritdoc />
        public void Update(int newValue)
        {
            UpdateCurrent(newValue);
            OnProgressChanged();
        }

        /// <inheritdoc />
        public void Update(ResourceInfo newLabel)
        {
            _label = newLabel;
            OnProgressChanged();
        }

        /// <inheritdoc />
        public void Update(int newValue, ResourceInfo newLabel)
        {
            // The label is stored before the value so the single event raised below carries both
            // changes.
            _label = newLabel;
            UpdateCurrent(newValue);
            OnProgressChanged();
        }

        /// <inheritdoc />
        public void Finish()
        {
            // Jumps straight to the maximum and clears the label, so listeners see a full fraction
            // with no label.
            _current = _maximum;
            _label = null;
            OnProgressChanged();
        }

        /// <summary>
        /// Update the <see cref="_current"/> value.
        /// </summary>
        /// <param name="newValue">New value.</param>
        private void UpdateCurrent(int newValue)
        {
            // Out-of-range input is clamped rather than rejected: with maximum 10, -2 becomes 0
            // and 15 becomes 10; the warning is skipped when no logger was given.
            if (newValue < 0)
            {
                Logger?.Warn($"Provided value {newValue} < 0. Zero will be used.");
                _current = 0;
            }
            else if (newValue > _maximum)
            {
                Logger?.Warn($"Provided value {newValue} > {_maximum}. Maximum will be used.");
                _current = _maximum;
            }
            else
            {
                _current = newValue;
            }
        }
    }

    public class ProgressToolContainer : IProgressToolContainer, IProgressChangedNotifier
    {
        private readonly ILogger _logger;

        public ProgressToolContainer(ILogger logger)
        {
            _logger = logger;
        }

        public event EventHandler<ProgressState> ProgressChanged;

        /// <summary>
        /// Per-child bookkeeping: its weight inputs and the last state it reported.
        /// </summary>
        private class Child
        {
            public Child(int size, double scale)
            {
                Size = size;
                Scale = scale;
            }

            public int Size { get; }
            public double Scale { get; }
            public ProgressState State { get; set; }
        }

        /// <summary>
        /// Each registration gets its own Guid key, so the same tool type can be added many times
        /// without collisions.
        /// </summary>
        private readonly IDictionary<Guid, Child> _childProgressStates = new Dictionary<Guid, Child>();

        private const double PercentageStart = 0;
        private const double PercentageEnd = 1;

        /// <summary>
        /// Reports completion directly and does not update any child state.
        /// </summary>
        public void Finish()
          => ProgressChanged?.Invoke(this, new ProgressState(PercentageEnd, null));

        /// <inheritdoc />
        public IProgressTool AddProgressTool(int size, double scale = 1)
        {
            // The size is both the child's own maximum and its weight in this container.
            ProgressTool progress = new ProgressTool(size, _logger);
            RegisterProgressChangedNotifier(progress, scale, size);
            return progress;
        }

        /// <inheritdoc />
        public IProgressTool<TEnum> AddProgressTool<TEnum>(double scale = 1, params TEnum[] selectedSteps)
            where TEnum : Enum =>
          selectedSteps == null || selectedSteps.Length == 0
            ? CreateFullEnumProgressTool<TEnum>(scale)
            : CreateSubsetEnumProgressTool(scale, selectedSteps);

        /// <inheritdoc />
        public IProgressTool<TEnum> AddProgressTool<TEnum>(double scale = 1)
          where TEnum : Enum
          => AddProgressTool<TEnum>(scale, null);

        /// <inheritdoc />
        public IProgressTool<TEnum> AddProgressTool<TEnum>(params TEnum[] selectedSteps)
      where TEnum : Enum
      => AddProgressTool(1, selectedSteps);

        private IProgressTool<TEnum> CreateSubsetEnumProgressTool<TEnum>(double scale, TEnum[] selectedSteps)
          where TEnum : Enum
        {
            SubsetProgressTool<TEnum> progress = new SubsetProgressTool<TEnum>(selectedSteps, _logger);
            // A subset tool weighs as many units as there are selected steps.
            RegisterProgressChangedNotifier(progress, scale, selectedSteps.Length);
            return progress;
        }

        private IProgressTool<TEnum> CreateFullEnumProgressTool<TEnum>(double scale)
          where TEnum : Enum
        {
            ProgressTool<TEnum> progress = new ProgressTool<TEnum>(_logger);
            RegisterProgressChangedNotifier(progress, scale, ProgressTool<TEnum>.CalculateMaximum());
            return progress;
        }

        /// <inheritdoc />
        public IProgressToolContainer AddProgressToolContainer(int size, double scale = 1)
        {
            ProgressToolContainer progress = new ProgressToolContainer(_logger);
            RegisterProgressChangedNotifier(progress, scale, size);
            return progress;
        }

        private void RegisterProgressChangedNotifier(IProgressChangedNotifier notifier, double scale, int maximum)
        {
            // The child is stored with zero progress at once, so it already counts toward the
            // maximum: two size-10 children, one at 0.5, give 5 / 20 = 0.25.
            var toolId = Guid.NewGuid();

            _childProgressStates[toolId] =
              new Child(maximum, scale) { State = new ProgressState(0.0, null) };

            // The handler captures toolId, so each child's events update only its own entry before
            // the total is recomputed.
            notifier.ProgressChanged += (sender, state) =>
                                        {
                                            _childProgressStates[toolId].State =
                                              state;
                                            OnProgressChanged(toolId);
                                        };
        }

        /// <summary>
        /// The reported label is the one from the child that just changed, not from any other
        /// child.
        /// </summary>
        private void OnProgressChanged(Guid toolId)
          => ProgressChanged?.Invoke(this,
                                     new ProgressState(CalculateCurrent() / CalculateMaximum(),
                                                       _childProgressStates.Where(kvp => kvp.Key == toolId)
                                                         .Select(x => x.Value.State.Label)
                                                         .FirstOrDefault())
          );

        /// <summary>
        /// Sums Scale × Percentage × Size per child; a zero-size child adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private double CalculateCurrent()
          => _childProgressStates.Select(kvp => kvp.Value)
            .Sum(child => child.Size == 0 ? 0 : child.Scale * child.State.Percentage * child.Size);

        /// <summary>
        /// Weights each child by Scale × Size, so a size-10 child with scale 2 counts as much as a
        /// size-20 child with scale 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private double CalculateMaximum()
          => _childProgressStates.Select(kvp => kvp.Value)
            .Sum(child => child.Scale * child.Size);
    }
}

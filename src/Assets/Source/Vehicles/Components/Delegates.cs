/*
 * Declares overtake and slip callbacks, plus IModule: a car module tied to a BasePlayerCar and
 * given Controls, with an initialize call and a per-update call that takes those controls.
 */
using Assets.Source.InputControl.Base;
using Assets.Source.Vehicles.Base;

namespace Assets.Source.Vehicles.Components
{
    public delegate void onOvertake(object score);
    public delegate void onSlip(bool b);

    public interface IModule
    {
        BasePlayerCar master { get; set; }
        Controls controls { get; set; }
        void updateModule(Controls controls);
        void initializeModule();
    }
}

using Assets.Source.DataControl.VehiclesData;
using Assets.Source.UI.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Source.UI.Components
{
    public class PaintButton : MonoBehaviour
    {
        public static event onButton onBuyPaint;

        public GameObject lockImage;
        public Image paintImage;

        private byte _index;

        public void initializeButton(byte index)
        {
            _index = index;
        }

        /// <summary> A locked paint is offered for sale; painting the garage car is not in this code </summary>
        public void click()
        {
            if (CarsResourcesContainer.instance.paintDataSlots[_index].paintSpecs.isUnlocked) return;
            if (onBuyPaint != null) onBuyPaint(_index);
            else Debug.LogWarning("No listeners found for event 'onBuyPaint'");
        }
    }
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UIMedalCounter : MonoBehaviour
    {
        [SerializeField] private Text _medalText;

        /// <summary>
        /// Counts the text from start to start + delta over time.
        /// </summary>
        public void Animate(int start, int delta, float time)
        {
            DOTween.To(() => start, value => _medalText.text = value.ToString(), start + delta, time);
        }

        public void SetTextMedal(int medals, float time)
        {
            _medalText.DOText(medals.ToString(), time);
        }
    }
}

/*
 * Every physics step, this reads the hero from mainCtrl and mirrors three skill cooldowns (attack,
 * roll, weapon change) onto the UI. While a cooldown is above zero, its text shows the remaining
 * time and its baffle object is shown. At zero, both are hidden. The weapon-change button and its
 * overlay appear only while the hero has a weapon. While the hero is null or dead nothing is
 * touched, so the last shown state stays on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillCtrlLayout : MonoBehaviour
{
    public Text attackCoolText;
    public Text rollCoolText;
    public Text changeCoolText;

    public GameObject attackCoolBaffle;
    public GameObject rollCoolBaffle;
    public GameObject changeCoolBaffle;
    public GameObject btnChangeWeapon;
    public MainController mainCtrl;

    void Start()
    {

    }

    /// <summary>
    /// SetActive is called only when the requested state differs from activeSelf, so the repeated
    /// per-step calls with an unchanged value leave the object alone.
    /// </summary>
    void SetTransfomActive(GameObject obj, bool active)
    {
        if (active && !obj.activeSelf)
        {
            obj.SetActive(true);
        }
        else if (!active && obj.activeSelf)
        {
            obj.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        Human player = mainCtrl.hero;
        if (player == null || player.IsDead())
        {
            return;
        }
        // The current attack skill is fetched anew each step, so if it changes, its cooldown is
        // shown from the next step on.
        float attackCoolTime = player.GetCurrentAttackSkill().GetCurrentCoolTime();
        if (attackCoolTime > 0)
        {
            SetTransfomActive(attackCoolText.gameObject, true);
            // "#0.0" keeps one decimal and a leading zero. For example, 1.26 shows as "1.3", and
            // 0.04 shows as "0.0" while still counted as cooling.
            attackCoolText.text = attackCoolTime.ToString("#0.0");
            SetTransfomActive(attackCoolBaffle, true);
        }
        else
        {
            SetTransfomActive(attackCoolText.gameObject, false);
            SetTransfomActive(attackCoolBaffle, false);
        }
        float rollCoolTime = player.skillRoll.GetCurrentCoolTime();
        if (rollCoolTime > 0)
        {
            SetTransfomActive(rollCoolText.gameObject, true);
            rollCoolText.text = rollCoolTime.ToString("#0.0");
            SetTransfomActive(rollCoolBaffle, true);
        }
        else
        {
            SetTransfomActive(rollCoolText.gameObject, false);
            SetTransfomActive(rollCoolBaffle, false);
        }
        // The change-weapon skill's cooldown is read only inside this branch, after HasWeapon is
        // true.
        if (player.HasWeapon())
        {
            SetTransfomActive(btnChangeWeapon, true);
            float changeCoolTime = player.skillChangeWeapon.GetCurrentCoolTime();
            if (changeCoolTime > 0)
            {
                SetTransfomActive(changeCoolText.gameObject, true);
                changeCoolText.text = changeCoolTime.ToString("#0.0");
                SetTransfomActive(changeCoolBaffle, true);
            }
            else
            {
                SetTransfomActive(changeCoolText.gameObject, false);
                SetTransfomActive(changeCoolBaffle, false);
            }
        }
        else
        {
            // Without a weapon, the button, text and overlay are all hidden, whatever the change
            // skill's cooldown is.
            SetTransfomActive(changeCoolText.gameObject, false);
            SetTransfomActive(btnChangeWeapon, false);
            SetTransfomActive(changeCoolBaffle, false);
        }
    }
}

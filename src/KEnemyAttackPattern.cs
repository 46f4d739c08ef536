/*
 * Turns an enemy's attack-pattern text from the NPC attack pattern table into conditions made of
 * actions, and picks the enemy's next attack from them. OnCreate finds the enemy, OnInitialize
 * fetches its table record, and InitConditions parses the text through CreateAction.
 * NextAttackChance then moves a cursor over the conditions and their actions, testing each action
 * with CheckAction against HP or a random roll. The condition cursor persists between calls, so
 * successive picks rotate through the conditions. When parsing yields nothing, or no action
 * passes, the table's NoDecideAction becomes a default action with a one-second delay.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class KEnemyAttackPattern : KObject
{
    /// <summary>
    /// Kinds of test CheckAction applies; CreateAction never produces None, so an action of that
    /// type would fail every check.
    /// </summary>
    public enum ActionType
    {
        None = 0,
        Always,
        Random,
        AboveHP,
        BelowHP,
        RandomTarget,
    }

    public bool isInitialized;

    /* --- Member Variables --- */
    private List<Condition> _conditions;
    /// <summary>
    /// Index of the condition NextAttackChance tests first on its next call; Next and Reset keep it
    /// within 0..Count-1.
    /// </summary>
    private int _currentConditionIndex;
    private KEnemy _enemy;


    /// <summary>
    /// Set only when AI_TID is nonzero; it supplies NoDecideAction for the default attack.
    /// </summary>
    RecNpcAttackPatternTable mNpcAttackPatternTable = null;


    public KEnemyAttackPattern()
    {
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        _conditions = new List<Condition>();
        _enemy = GetComponent<KEnemy>();
    }

    protected override void OnInitialize()
    {
        base.OnInitialize();

        // An AI_TID of zero means the enemy has no pattern, and the record stays null.
        if (_enemy.recNpcTable.AI_TID != 0)
        {
            mNpcAttackPatternTable = SingletonSD<NpcAttackPatternTable, int, RecNpcAttackPatternTable>.Ins.GetRecord(_enemy.recNpcTable.AI_TID);
        }
    }

    public void InitConditions()
    {
        if (_enemy.recNpcTable.AI_TID == 0)
        {
            isInitialized = false;
            return;
        }

        // Each string is one condition; within it, '@' separates the actions that are tried in
        // order.
        List<string> conditions = SingletonSD<NpcAttackPatternTable, int, RecNpcAttackPatternTable>.Ins.ToConditions(enemy.recNpcTable.AI_TID);


        for (int i = 0; i < conditions.Count; i++)
        {
            string[] actions = conditions[i].Split(new string[] { "@" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (actions.Length > 0)
            {
                Condition condition = new Condition();
                for (int j = 0; j < actions.Length; j++)
                {
                    // Lowercasing and stripping all spaces let CreateAction match keywords in any
                    // case and spacing, but the attack name it stores comes out lowercase too.
                    string action = actions[j].ToLower();
                    action = action.Trim();
                    action = action.Replace(" ", string.Empty);
                    // after parsing.
                    KEnemyAttackPattern.Action toAddAction = CreateAction(action);
                    // Entries that don't fit the keyword:attack form are dropped, and a condition
                    // left with no actions is not kept, so currentCondition never meets an empty
                    // list.
                    if (toAddAction == null)
                        continue;
                    condition.actions.Add(toAddAction);
                }
                if (condition.actions.Count > 0)
                    _conditions.Add(condition);
            }
        }

        // With AI_TID of zero, or no condition left after parsing, the flag stays false and
        // DecideNextAttack keeps to its first-move default.
        isInitialized = _conditions.Count > 0;
    }

    /// <summary>
    /// Starts at the current condition's current action and returns the first action that passes.
    /// After a hit, the cursor moves to the next condition, or back to the first one after the
    /// last, and that condition's action index restarts at zero. A failed action moves on to the
    /// next action, then to the next condition. If the last action of the last condition fails, the
    /// cursor resets and the default is returned. Example: with [belowhp(30):a[500]] and
    /// [always:b[1000]] at HP 0.8, the first fails, b passes, and the cursor returns to the first
    /// condition.
    /// </summary>
    public Action NextAttackChance()
    {
        // If AI doesn't have any AttackPattern,
        // use by default.
        if (!isInitialized)
        {
            return Action.CreateDefaultAction(mNpcAttackPatternTable.NoDecideAction);
        }
        
        // if not, find next Attack from the conditions.
        while (true)
        {
            Action nextAction = null;
            bool isfound = false;

            if (CheckAction(currentCondition.currentAction))
            {
                nextAction = currentCondition.currentAction;
                if (IsLastCondition())
                {
                    Reset();
                    currentCondition.Reset();
                }
                else
                {
                    Next();
                    currentCondition.Reset();
                }
                isfound = true;
            }
            if (isfound)
            {
                return nextAction;
            }


            // Each pass either returns, advances the action index or advances the condition index,
            // and the last action of the last condition always returns, so the loop ends.
            if (currentCondition.IsLastAction(currentCondition.currentAction))
            {
                if (IsLastCondition())
                {
                    Reset();
                    currentCondition.Reset();
                    return Action.CreateDefaultAction(mNpcAttackPatternTable.NoDecideAction);
                }
                else
                {
                    Next();
                    currentCondition.Reset();
                }
            }
            else
            {
                currentCondition.Next();
            }
        }
    }

    /// <summary>
    /// Strips the keyword and any parentheses, leaving the number text: "abovehp(50)" gives "50".
    /// </summary>
    private string ParseActionValue(string action, string text)
    {
        text = text.Replace(action, string.Empty);

        if (text.Contains("("))
        {
            text = text.Replace("(", string.Empty);
            text = text.Replace(")", string.Empty);
        }
        return text;
    }

    /// <summary>
    /// Splits "attack2[1500]" at '[' into "attack2" and "1500]", then drops the closing bracket
    /// from the second part.
    /// </summary>
    private string[] ParseNextAttackValue(string text)
    {
        string[] sample = text.Split('[');
        
        if ( sample.Length > 0 )
        {
            sample[1] = sample[1].Replace("]", string.Empty);
        }

        return sample;
    }

    /// <summary>
    /// Builds one action from "keyword(value):attack[ms]". Text without exactly one ':' or with no
    /// known keyword returns null. Example: "abovehp(50):attack2[1500]" gives AboveHP, value 50,
    /// attack "attack2" and a delay of 1500 * 0.001 = 1.5 seconds.
    /// </summary>
    public Action CreateAction(string action)
    {
        string[] splAction = action.Split(':');
        if (splAction.Length != 2)
        {

            return null;
        }


        Action toReturn = new Action();

        if (splAction[0].Contains("abovehp"))
        {
            toReturn.actionType = ActionType.AboveHP;
            toReturn.actionValue = System.Convert.ToInt32(ParseActionValue("abovehp", splAction[0]));


            // parse the time value
            string[] parsedAtkValue = ParseNextAttackValue(splAction[1]);
            toReturn.nextAttack = parsedAtkValue[0];
            // The bracketed number is in milliseconds; multiplying by 0.001 gives seconds.
            toReturn.nextAttackTime = System.Convert.ToInt32(parsedAtkValue[1]) * 0.001f;
        }
        else if (splAction[0].Contains("belowhp"))
        {
            toReturn.actionType = ActionType.BelowHP;

            toReturn.actionValue = System.Convert.ToInt32(ParseActionValue("belowhp", splAction[0]));


            // parse the time value
            string[] parsedAtkValue = ParseNextAttackValue(splAction[1]);
            toReturn.nextAttack = parsedAtkValue[0];
            toReturn.nextAttackTime = System.Convert.ToInt32(parsedAtkValue[1]) * 0.001f;
        }
        else if (splAction[0].Contains("randomtarget"))
        {
            toReturn.actionType = ActionType.RandomTarget;

            toReturn.actionValue = System.Convert.ToInt32(ParseActionValue("randomtarget", splAction[0]));

            // parse the time value
            string[] parsedAtkValue = ParseNextAttackValue(splAction[1]);
            toReturn.nextAttack = parsedAtkValue[0];
            toReturn.nextAttackTime = System.Convert.ToInt32(parsedAtkValue[1]) * 0.001f;
        }
        else if (splAction[0].Contains("random"))
        {
            // Reached only when the text lacks "randomtarget", which is tested first because it
            // contains "random" and would otherwise become Random.
            toReturn.actionType = ActionType.Random;

            toReturn.actionValue = System.Convert.ToInt32(ParseActionValue("random", splAction[0]));

            // parse the time value
            string[] parsedAtkValue = ParseNextAttackValue(splAction[1]);
            toReturn.nextAttack = parsedAtkValue[0];
            toReturn.nextAttackTime = System.Convert.ToInt32(parsedAtkValue[1]) * 0.001f;
        }
        else if (splAction[0].Contains("always"))
        {
            toReturn.actionType = ActionType.Always;
            // Always takes no value, so any text after the keyword is ignored.
            toReturn.actionValue = 0;


            // parse the time value
            string[] parsedAtkValue = ParseNextAttackValue(splAction[1]);
            toReturn.nextAttack = parsedAtkValue[0];
            toReturn.nextAttackTime = System.Convert.ToInt32(parsedAtkValue[1]) * 0.001f;
        }
        else
        {
            return null;
        }
        return toReturn;
    }

    private void Reset()
    {
        _currentConditionIndex = 0;
    }

    /// <summary>
    /// Moves to the following condition but never past the last; NextAttackChance calls it only
    /// when the cursor is not already on the last one.
    /// </summary>
    private void Next()
    {
        _currentConditionIndex++;
        if (_currentConditionIndex > conditions.Count - 1)
            _currentConditionIndex = conditions.Count - 1;
    }




    /// <summary>
    /// HP tests compare enemyHPPercent with the value as a fraction, so abovehp(50) passes at 0.5
    /// or more. Random and RandomTarget pass when a roll in 0..99 is below the value: 30 gives a
    /// 30% chance, 0 never passes and 100 always passes.
    /// </summary>
    public bool CheckAction(Action action)
    {
        switch (action.actionType)
        {
            case ActionType.AboveHP:
                return enemy.enemyHPPercent >= action.actionValue * 0.01f;
            case ActionType.BelowHP:
                return enemy.enemyHPPercent <= action.actionValue * 0.01f;
            case ActionType.Random:
                return Random.Range(0, 100) < action.actionValue;
            case ActionType.Always:
                return true;
            case ActionType.RandomTarget:
                return Random.Range(0, 100) < (int)action.actionValue;
        }

        return false;
    }

    /* --- Properties --- */
    private KEnemy enemy
    {
        get { return _enemy; }
    }

    List<Condition> conditions
    {
        get { return _conditions; }
    }

    Condition currentCondition
    {
        // Indexes _conditions directly; NextAttackChance reaches it only when isInitialized is
        // set.
        get { return _conditions[_currentConditionIndex]; }
    }

    bool IsLastCondition()
    {
        return _currentConditionIndex == _conditions.Count - 1;
    }

    bool IsLastCondition(Condition condition)
    {
        // Compares by reference with the last stored condition.
        return _conditions[_conditions.Count - 1] == condition;
    }

    /// <summary>
    /// One parsed entry: the test to run, its HP percent or chance, the attack name to use, and the
    /// delay in seconds.
    /// </summary>
    public class Action
    {
        public ActionType actionType;
        public int actionValue;
        public string nextAttack;
        public float nextAttackTime;

        /// <summary>
        /// The fallback when nothing was parsed or no action passes; its delay is fixed at one
        /// second.
        /// </summary>
        public static Action CreateDefaultAction(string NextAtttack)
        {
            Action tmp = new KEnemyAttackPattern.Action();
            tmp.actionType = ActionType.Always;
            tmp.actionValue = 0;
            tmp.nextAttack = NextAtttack;
            tmp.nextAttackTime = 1f;
            return tmp;
        }

        public static Action CreateDefaultAction()
        {
            Action tmp = new KEnemyAttackPattern.Action();
            tmp.actionType = ActionType.Always;
            tmp.actionValue = 0;
            tmp.nextAttack = "attack1";
            tmp.nextAttackTime = 1f;
            return tmp;
        }
    }

    public class Condition
    {
        public List<Action> actions;
        public int currentActionIndex;
                

        public Condition()
        {
            actions = new List<Action>();
            currentActionIndex = 0;
        }

        public void Reset()
        {
            currentActionIndex = 0;
        }

        /// <summary>
        /// Clamps at the last action; NextAttackChance checks IsLastAction before calling it.
        /// </summary>
        public void Next()
        {
            currentActionIndex++;
            if (currentActionIndex > actions.Count - 1)
                currentActionIndex = actions.Count - 1;
        }

        public Action currentAction
        {
            get { return actions[currentActionIndex]; }
        }

        public bool IsLastAction(Action action)
        {
            // Compares by reference, so it picks out the last entry even when another action has
            // equal fields.
            return action == actions[actions.Count - 1];
        }
    }
}

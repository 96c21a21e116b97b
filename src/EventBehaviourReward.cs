/*
 * A script step that asks the mailbox web service for a history reward for the current user, then
 * refreshes mail before the event sequence continues. Begin hands the work to a root-level
 * coroutine. That coroutine waits for the encrypted call and checks the result code. NextStep is
 * reached only on success.
 */
using System.Collections;
using System.Xml;
using GameKernel;


class EventBehaviourReward : IEventBehaviour
{
	public int RewardIndex = 0;

	public string BehaviourName
	{
		get
		{
			return "Reward";
		}
	}

	public IEventBehaviour CreateFromNode(XmlNode node)
	{
		EventBehaviourReward reward = XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourReward>(node);
        return reward;
	}
    public void Begin()
    {
        RootScript.StartRootCoroutine(coroutine_RequestReward());
    }
    private IEnumerator coroutine_RequestReward()
    {
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_mailbox_history_reward_c> async = CryptoFacade.EncryptCallServiceEx<o_mailbox_history_reward_c, i_mailbox_history_reward_c, Mailbox>(webFacade,
                webFacade.Service.P_MAILBOX_HISTORY_REWARD_C,
                webFacade.Service.BeginSP_CALL_RAW,
                webFacade.Service.EndSP_CALL_RAW,
                new i_mailbox_history_reward_c { i_user_no = Player_Info.instance.User_no });
        yield return async.coroutine;
        
        o_mailbox_history_reward_c output = async.Value;

        if (output.o_result != (int)GameKernel.eServerError.SUCCESS)
        {
            switch (output.o_result)
            {
                // A missing reward ends the step silently: the shared yield break below skips
                // NextStep, just as other errors do after the error handler has run.
                case (int)GameKernel.eServerError.GAME_REWARD_NOT_FOUND:
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService<o_mailbox_history_reward_c>(output);
                    break;
            }

            yield break;
        }
        else
        {
            // Waits for the mail check to finish so NextStep runs only after mail is refreshed.
            yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck(true, false, false));
        }

        GameKernel.Document.GetClass<EventManager>().NextStep();
    }
}

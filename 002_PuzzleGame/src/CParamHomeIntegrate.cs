/*
 * Bundles seven data objects on CParamUser: info, ticket, questionnaire with its answer and
 * reward, banner and badge. Each is created at construction, so none starts null.
 */
using UnityEngine;

public class CParamHomeIntegrate : CParamUser
{
    public CAPIData_Info info = new CAPIData_Info();
    public CAPIData_Ticket ticket = new CAPIData_Ticket();
    public CAPIData_Questionnaire question = new CAPIData_Questionnaire();
    public CAPIData_QuestionnaireAnswer question_answer = new CAPIData_QuestionnaireAnswer();
    public CAPIData_QuestionnaireReward question_reward = new CAPIData_QuestionnaireReward();
    public CAPIData_Banner banner = new CAPIData_Banner();
    public CAPIData_Badge badge = new CAPIData_Badge();
}

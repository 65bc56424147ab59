// Stand-in for the TV platform's Java side (AndroidJavaClass, AndroidJavaObject), which can't be had here, not
// Unity's code. The activity prints each call with its arguments. It is also the billing service: every pay call
// is answered unpaid, by PayLose sent to the object named MainScene in the next frame, as the Java side would with
// UnitySendMessage. Only a test's own call sets answerPaid, to have it answered by TianJiaYuanBao.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static bool answerPaid;
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("currentActivity");
            return default(T);
        }

        public void Call(string methodName, params object[] args)
        {
            EngineLoop.Line("[activity] " + methodName + "(" + string.Join(", ", args) + ")");
            if (!methodName.EndsWith("Pay")) return;
            string answer = answerPaid ? "TianJiaYuanBao" : "PayLose";
            EngineLoop.Post(delegate
            {
                GameObject receiver = GameObject.Find("MainScene");
                if (receiver != null) receiver.SendMessage(answer);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

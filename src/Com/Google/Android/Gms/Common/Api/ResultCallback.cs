/*
 * Callback contract that receives a finished result of type R, restricted to Result
 * implementations.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }
}

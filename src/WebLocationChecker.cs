using UnityEngine;
using System; 

public class WebLocationChecker : MonoBehaviour 
{
    public string locktoSite;

    void Awake()
    {
        if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            if (locktoSite != System.String.Empty && locktoSite != null)
        {
            // Check that the URL is of the site we are locked to
            Application.ExternalEval(
                "if (parent) {"+
                "var pathParts = document.referrer.split('/');"+
                "if (pathParts[2] != '" +
                locktoSite + // base url domain the page may be embedded on
                "' && pathParts[2] != 'www.'+'" +
                locktoSite + "' )"+ //checks for www. aswell, but not other sub domains
                "window.top.location.replace('http://game.example/');" + // where to redirect if this webpage is embedded on another site
                "}"
                );

            }
        }
    }        
}

<!DOCTYPE html>
<!-- Stand-in data (stubs/WebServices), not the vendor's: the connection test page. -->
<html><head><title>Connection test</title></head>
<body><h1>Connection test</h1><p>If you can read this page, your computer reaches the DraveTor servers.</p></body></html>

#!/usr/bin/env bash
# OAuth provider for the OAuth module's login and token tests (part 005): npm's oauth2-mock-server on
# 127.0.0.1:10480 (idempotent). The tests find it through CYLATRO_TEST_OAUTH_URL (default
# http://127.0.0.1:10480) and point the configurations' endpoints at it through OAuth:{id}:… settings.
# Beside the server's own behaviour, the start script below makes it answer like a real provider in
# the refresh cases the module tells apart: a refresh token revoked at /revoke is refused with
# invalid_request and a "revoked" hint, one it never issued with invalid_request and no hint. Its
# tokens carry an "email" claim, as a mail provider's id_token does.
set -euo pipefail
DIR=/tmp/cylatro-oauth
PORT=10480
mkdir -p "$DIR"

if [ ! -d "$DIR/node_modules/oauth2-mock-server" ]; then
  (cd "$DIR" && npm init -y >/dev/null && npm install --silent --no-audit --no-fund oauth2-mock-server@8.2.3 >/dev/null)
fi
cat > "$DIR/server.mjs" <<EOF
import { OAuth2Server } from 'oauth2-mock-server';
const server = new OAuth2Server();
await server.issuer.keys.generate('RS256');
const issued = new Set();
const revoked = new Set();
server.service.on('beforeTokenSigning', (token) => { token.payload.email = 'johndoe@example.test'; });
server.service.on('beforeResponse', (response, req) => {
  const body = req.body;
  if (body.grant_type === 'refresh_token' && revoked.has(body.refresh_token)) {
    response.statusCode = 400;
    response.body = { error: 'invalid_request', message: 'The refresh token is invalid.', hint: 'Token has been revoked' };
  } else if (body.grant_type === 'refresh_token' && !issued.has(body.refresh_token)) {
    response.statusCode = 400;
    response.body = { error: 'invalid_request', message: 'The refresh token is invalid.' };
  } else if (response.body.refresh_token) {
    issued.add(response.body.refresh_token);
  }
});
server.service.on('beforeRevoke', (_response, req) => { revoked.add(req.body.token); });
await server.start($PORT, '127.0.0.1');
console.log('oauth2-mock-server on http://127.0.0.1:$PORT');
EOF
if [ -f "$DIR/pid" ] && kill -0 "$(cat "$DIR/pid")" 2>/dev/null; then
  kill "$(cat "$DIR/pid")"
  sleep 1
fi
nohup node "$DIR/server.mjs" >"$DIR/server.log" 2>&1 &
echo $! > "$DIR/pid"

for _ in $(seq 1 100); do
  (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break
  sleep 0.2
done
(exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null || { cat "$DIR/server.log"; exit 1; }
echo "OAuth provider ready on http://127.0.0.1:$PORT"
